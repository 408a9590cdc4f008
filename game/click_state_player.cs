/// <summary>
/// Three values, with Default first and so equal to zero.
/// </summary>
public enum click_state_player { Default, up, down }
