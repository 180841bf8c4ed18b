/*
 * One property entry read from XML attributes: a type code, a value and a min/max range. Value2 is
 * kept only in code.
 */
using System;
using System.Xml.Serialization;

[System.Serializable]
public class PropertyBase
{
    [XmlAttribute("Type")]
    public int Type;
    [XmlAttribute("Value")]
    public int Value;	
    [XmlAttribute("MinValue")]
    public int MinValue;
    [XmlAttribute("MaxValue")]
    public int MaxValue;
    [NonSerialized]
    public int Value2;

	public PropertyBase()
	{	
	}
	
	public PropertyBase(int pInde ,int pV )
	{
		Type = pInde;
		Value = pV;
	}
}
