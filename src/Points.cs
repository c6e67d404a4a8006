/// <summary>
/// The current game's score, shared statically; Grid.ResumeEveryThing sets it to zero when a game
/// starts.
/// </summary>
public class Points {

    public static int gamePoints;
}
