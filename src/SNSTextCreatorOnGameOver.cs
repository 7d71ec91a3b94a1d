/// <summary>
/// Fills the common placeholders, then replaces ${SCORE} with the game controller's SNSText.
/// </summary>
public class SNSTextCreatorOnGameOver : SNSTextCreator
{
    public override string Create(string text)
    {
        text = base.Create(text);
        return text.Replace("${SCORE}", GameController.Instance.SNSText);
    }
}
