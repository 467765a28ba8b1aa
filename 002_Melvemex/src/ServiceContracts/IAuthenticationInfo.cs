namespace ServiceContracts
{
  using System;
  
  /// <summary>Defines ALTL authentication information (the account the analytics service reports under)</summary>
  public interface IAuthenticationInfo : Melvemex.Statistics.Interfaces.IAccountDetails
  {
    /// <summary>Gets or sets the account.</summary>
    /// <value>The account.</value>
    string Account { get; set; }
    
    /// <summary>Gets or sets the client identifier.</summary>
    /// <value>The client identifier.</value>
    Guid ClientId { get; set; }
  }
}
