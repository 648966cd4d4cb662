namespace TorvaTor.Databases.Provider
{
    /// <summary>
    /// What 017 asks of an offer's data: the file it was made from, and freezing its prices when a
    /// revision is archived. Offer.CProviders.OfferProvider implements it (see DataBaseProvider.Offer).
    /// </summary>
    public abstract class OfferData
    {
        public abstract string OriginalFileFullPath { get; }

        public abstract void SetFreezeAll(bool freeze);

        public abstract void SaveOffer(bool force);

        public abstract void Disconnect(bool save);
    }
}
