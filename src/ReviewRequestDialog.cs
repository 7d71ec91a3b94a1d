// ReviewRequestDialog: asks the player for a store review; OK opens the store, the other button
// (Close) only closes.
public class ReviewRequestDialog : Dialog
{
    /// <summary>
    /// Reviews before closing, so a dialog that a review listener opens is counted before this
    /// one closes.
    /// </summary>
    public void OnPressOK()
    {
        Manager<StoreReviewManager>.Instance.ReviewApp();
        this.Close();
    }
}
