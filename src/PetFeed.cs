using System.Xml.Serialization;

/// <summary>
/// A goods that feeds pets, in the pet table (DataManager.petFeeds).
/// </summary>
public class PetFeed
{
    /// <summary>
    /// The goods index of the feed.
    /// </summary>
    [XmlAttribute("id")]
    public int id;
}
