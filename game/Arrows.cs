/// <summary>
/// The two arrow buttons; Build stacks them by this value.
/// </summary>
public enum Arrows { Next, Back }
