/*
 * Three possible outcomes, numbered 0 to 2: Success, NotAvailable, Error.
 */
using UnityEngine;

namespace SWorker
{
	public enum SocialWorkerResult{
		Success,
		NotAvailable,
		Error,
	}
}
