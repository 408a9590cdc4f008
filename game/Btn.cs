/// <summary>
/// The menu buttons, one per value, stacked by Build in this order.
/// </summary>
public enum Btn { Play, SelectLevel, Score, Credit, MoreGames, RateUs, play_sinple_player, play_double_player, select_gamemode, Back }
