enum eSTATUS
{
	/// <summary>
	/// eFailed is 0, so a zero-initialised status reads as failure.
	/// </summary>
	eFailed   = 0,
	eSuccess  = 1,
	eExchange = 2
};
