using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: goods that can be upgraded (UIEquipment.ShowUpgradeGoods). Command 2027.
/// </summary>
public class MSGS2C_UPGRADEINFO : MsgBase
{
    public const ushort CMD = 2027;

    public MSGS2C_UPGRADEINFO()
    {
        cmd = CMD;
    }
}
