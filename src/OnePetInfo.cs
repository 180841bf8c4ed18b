/// <summary>
/// One row of the pet table (DataManager.GetPetInfoByIndex).
/// </summary>
public class OnePetInfo
{
    public PetBaseInfo baseinfo = new PetBaseInfo();
}
