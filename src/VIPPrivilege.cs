using UnityEngine;

public enum VIPPrivilege
{
    /// <summary>
    /// VIP room entries use the fixed numbers 15–17, so they do not start at 0.
    /// </summary>
    RoomType_1 = 15,
    RoomType_2 = 16,
    RoomType_3 = 17,
}
