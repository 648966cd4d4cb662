namespace TorvaTor.Databases.Constants.FieldConstrains
{
    /// <summary>
    /// ShowForProduct is 0, which is the default value.
    /// </summary>
    public enum OfferAdditionalServiceType
    {
        ShowForProduct = 0,
        ShowForOffer = 1,
        // The fallback of 016 for a legacy label whose Type is none of the above.
        PromptUser = 2,
    }
}
