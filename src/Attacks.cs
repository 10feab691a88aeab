/// <summary>
/// The two attack buttons a combo is made of.
/// </summary>
public enum Attacks
{
    X,
    Y
}
