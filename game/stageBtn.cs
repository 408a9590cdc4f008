/// <summary>
/// The level gallery's buttons, one per value, from y 310 up.
/// </summary>
public enum stageBtn { Play, next, prv }
