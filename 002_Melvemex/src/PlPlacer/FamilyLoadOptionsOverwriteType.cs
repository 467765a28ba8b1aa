namespace Melvemex.RevitPLiP.Platform
{
    /// <summary>
    /// How FamilyLoadOptionsFactory.FamilyLoadOptions treats a family that is already in the project:
    /// replace it only while no instance is placed, never, always, ask the user, or refuse the load
    /// and keep the parameter values.
    /// </summary>
    public enum FamilyLoadOptionsOverwriteType
    {
        NotFamilyInUse,
        Never,
        Always,
        Ask,
        NeverOverwriteParmatersAndFamily
    }
}
