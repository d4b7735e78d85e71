namespace Cognex.GalnoRia.DataMan.Business
{
    /// <summary>
    /// How a device keeps read set-ups: only one, the legacy four recipes, or legacy set-up
    /// recipes.
    /// </summary>
    public enum LegacyFourRecipeSupportType
    {
        OnlyOne,
        LegacyFourRecipeSupport,
        LegacySetupRecipeSupported,
    }
}
