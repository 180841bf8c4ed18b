/// <summary>
/// Functions the app config can switch off by number (XMLAppConfig.CloseFunction), beside the
/// function modules of EFunctionModuleID.
/// </summary>
public enum FunctionOpenIndex
{
    /// <summary>
    /// Contact us: the settings window's feedback button.
    /// </summary>
    FOI_ContactUs = 31,
}
