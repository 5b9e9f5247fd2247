/// <summary>
/// Internal enum naming five camera states, moveing through room, valued zero to four.
/// </summary>
internal enum CamStatus {
    moveing,
    world,
    worldback,
    roommoveing,
    room
}
