/// <summary>
/// The four flag buttons, one per value, from y 110 up.
/// </summary>
public enum click_state { p_up, p_down, op_up, op_down }
