/// <summary>
/// Base of Constantss; every key is declared there.
/// </summary>
public class Keys
{
}
