namespace TorvaTor.Databases.Provider
{
    /// <summary>
    /// What 017 asks of an offer's data: the file it was made from, and freezing its prices when a
    /// revision is archived. The offers module that implements it is not part of this repository
    /// (see DataBaseProvider.Offer).
    /// </summary>
    public abstract class OfferData
    {
        public abstract string OriginalFileFullPath { get; }

        public abstract void SetFreezeAll(bool freeze);

        public abstract void SaveOffer(bool force);

        public abstract void Disconnect(bool save);
    }
}
