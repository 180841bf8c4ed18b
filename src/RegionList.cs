/*
 * Root MAP_REGION_LIST element holding one REGION child, read into regioninfo.
 */
using System.Xml.Serialization;

[System.Serializable]
[XmlRoot("MAP_REGION_LIST")]
public class RegionList
{
    [XmlElement("REGION")]
    public Region regioninfo;
}
