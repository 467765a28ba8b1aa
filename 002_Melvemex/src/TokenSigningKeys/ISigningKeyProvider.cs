namespace TokenSigningKeys
{
    /// <summary>
    /// A provider of the keys that sign issued tokens (OwaSigningKeyProvider); no member of it is
    /// called by the code in the tree yet.
    /// </summary>
    interface ISigningKeyProvider
    {
    }
}
