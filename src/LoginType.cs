/// <summary>
/// The kind of account a LoginCredentials stands for. TOYLegacy is the publisher's own account
/// that older players signed in with; the others are the platform accounts that can be linked.
/// </summary>
public enum LoginType : int
{
	TOYLegacy = 0,
	Facebook = 1,
	GooglePlay = 2,
	GooglePlus = 3,
}
