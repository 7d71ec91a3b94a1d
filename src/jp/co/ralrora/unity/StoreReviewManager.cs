/*
 * Opens the store, tells onReview whether this is the first review, and marks the review in save
 * data the first time only.
 */
using UnityEngine;
using System;

namespace jp.co.ralrora.unity
{
	public class StoreReviewManager : Manager<StoreReviewManager>
	{
		public event Action<bool> onReview = (bool a) => {};

		public void ReviewApp() {
			GameUtility.OpenStore();
			onReview(!CoreData.Instance.SaveData.areadyReviewed);

			if(!CoreData.Instance.SaveData.areadyReviewed) {
				CoreData.Instance.SaveData.areadyReviewed = true;
				CoreData.Instance.WriteSaveData();
			}
		}
	}
}
