/// <summary>
/// The three training years; Database holds their data as Year01 to Year03.
/// </summary>
public enum Category
{
    AJ1,
    AJ2,
    AJ3
}
