/// <summary>
/// None is the first member, so it is the value of an unset TelegraphState field.
/// </summary>
public enum TelegraphState
{
    None,
    Playing
}
