/*
 * Tracks the current stage as an index into CoreData's stage list and saves the clear flag and
 * score for that index.
 */
using UnityEngine;

namespace jp.co.ralrora.unity
{
	public class StageManager : Manager<StageManager>
	{
		public int CurrentStageIndex{ get; set;}

		public StageInformation.Stage CurrentStage
		{
			get { return CoreData.Instance.StageInformation.stageList[CurrentStageIndex]; }
		}

		public bool IsAllStageCleared()
		{
			// True once ToNextStage has moved the index to StageCount; for example, with 10 stages
			// the index is 10.
			return CurrentStageIndex == CoreData.Instance.StageInformation.StageCount;
		}
		public void ToNextStage()
		{
			CurrentStageIndex++;	
		}

		public void SaveClearedStage()
		{
			CoreData.Instance.SetClearStage(this.CurrentStageIndex);
		}

		public void SaveStageScore()
		{
			CoreData.Instance.SaveScore(CurrentStageIndex, Manager<ScoreManager>.Instance.Score);
		}


	}
}
