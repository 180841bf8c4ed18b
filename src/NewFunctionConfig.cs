using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The features the preview window (UINewFunction) announces, from the table bundle's
/// "newfunction".
/// </summary>
[XmlRoot("Root")]
public class NewFunctionConfig : UnityEngine.ScriptableObject
{
    [XmlElement("NewFunction")]
    public List<NewFunction> list = new List<NewFunction>();
}
