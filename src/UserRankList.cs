/// <summary>
/// One row of a ranking (RelationUserListCmd).
/// </summary>
public class UserRankList
{
}
