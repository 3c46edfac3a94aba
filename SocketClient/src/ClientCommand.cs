/// <summary>
/// Int-coded target selector with two values, All and Single.
/// </summary>
public enum ClientCommand : int
{
    All = 1,
    Single = 2,
}
