public struct NBattleProperty {
	public int Battle_MaxHp;
	public int Battle_MaxMp;
	public int Battle_PhyAtk;
	public int Battle_EleAtk;
	public int Battle_Armor;
	public int Battle_Resist;
	public int Battle_HitValue;
	public int Battle_DodgeValue;
	public int Battle_CtValue;
	public int Battle_TenValue;
	public float Battle_PhyPen;
	public float Battle_ElePen;
	public float Battle_PhyReduce;
	public float Battle_EleReduce;
	public float Battle_PhyRebound;
	public float Battle_EleRebound;
	public float Battle_CtPowerValue;

	/// <summary>
	/// Fields are read in declaration order, ten ints then seven floats; reordering either side
	/// misreads every later field.
	/// </summary>
	public NBattleProperty(byte[] data) {
		// Reading starts at offset 0, so data must begin with the MaxHp value and hold all
		// seventeen values.
		var br = new BinarySerializer(data, 0);
		Battle_MaxHp = br.ReadInt();
		Battle_MaxMp = br.ReadInt();
		Battle_PhyAtk = br.ReadInt();
		Battle_EleAtk = br.ReadInt();
		Battle_Armor = br.ReadInt();
		Battle_Resist = br.ReadInt();
		Battle_HitValue = br.ReadInt();
		Battle_DodgeValue = br.ReadInt();
		Battle_CtValue = br.ReadInt();
		Battle_TenValue = br.ReadInt();
		Battle_PhyPen = br.ReadFloat();
		Battle_ElePen = br.ReadFloat();
		Battle_PhyReduce = br.ReadFloat();
		Battle_EleReduce = br.ReadFloat();
		Battle_PhyRebound = br.ReadFloat();
		Battle_EleRebound = br.ReadFloat();
		Battle_CtPowerValue = br.ReadFloat();
		br = null;
	}
}
