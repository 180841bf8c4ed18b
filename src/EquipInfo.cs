/// <summary>
/// What a character's model shows of its equipment: the model id of its gear (0 for none) and
/// the special data its occupation adds.
/// </summary>
public class EquipInfo
{
    public int ModelID;
    public int SpecialData;

    public EquipInfo(int modelID)
    {
        ModelID = modelID;
    }

    /// <summary>
    /// A show with no gear model.
    /// </summary>
    public static EquipInfo Empty()
    {
        return new EquipInfo(0);
    }

    public bool IsEmpty
    {
        get { return ModelID <= 0; }
    }

    /// <summary>
    /// Shows that model; an id of 0 or less is no model and changes nothing.
    /// </summary>
    public void TrySetModel(int modelID)
    {
        if (modelID > 0)
            ModelID = modelID;
    }

    public void SetSpecialData(int data)
    {
        SpecialData = data;
    }
}
