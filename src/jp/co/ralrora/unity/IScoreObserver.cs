/*
 * Observer that receives each new score as a 64-bit long, or a reset.
 */
namespace jp.co.ralrora.unity
{
	public interface IScoreObserver
	{
		void OnScoreChanged (long score);

		void OnScoreReset ();
	}
}
