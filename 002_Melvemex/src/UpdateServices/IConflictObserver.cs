namespace UpdateServices
{
    /// <summary>
    /// The model ConflictResponseHandler tells when the service answers 409 Conflict.
    /// </summary>
    internal interface IConflictObserver
    {
        void OnConflict();
    }
}
