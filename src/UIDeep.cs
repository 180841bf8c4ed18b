/// <summary>
/// UI深度-分11层
/// </summary>
public enum UIDeep
{
    /// <summary>
    /// Eleven layers, 0 to 10.
    /// </summary>
    DeepZero = 0,
    DeepOne,
    DeepTwo,
    DeepThree,
    DeepFour,
    DeepFive,
    DeepSix,
    DeepSeven,
    DeepEight,
    DeepNine,
    DeepTen,

    /// <summary>
    /// Equal to 11, the number of layers, so it can size an array indexed by the layers above.
    /// </summary>
    DeepMax,
}
