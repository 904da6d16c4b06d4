/// <summary>
/// Holds a friend's id, first name and picture address as strings.
/// </summary>
public class FriendsDetails {
	public string ID;
	public string FirstName;
	public string ImageURL;
}
