/// <summary>
/// The player mode that is stored in set_socre.play_status.
/// </summary>
public enum Status { Single_player, Double_player }
