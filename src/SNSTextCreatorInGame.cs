/// <summary>
/// Fills the common placeholders, then replaces ${STAGE} with the current stage's label.
/// </summary>
public class SNSTextCreatorInGame : SNSTextCreator
{
    public override string Create(string text)
    {
        text = base.Create(text);
        return text.Replace("${STAGE}", Manager<StageManager>.Instance.CurrentStage.label);
    }
}
