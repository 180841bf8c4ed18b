/// <summary>
/// A lottery's kind, by the number the server uses for it (LotteryRecord.lottype,
/// MSGC2S_MISC_LOTTERY.type) and the lottery table's Lottery_S Index names.
/// </summary>
public enum LOTTYPESTR
{
}
