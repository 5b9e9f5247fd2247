/*
 * Runs a caller's DoWork handler on a BackgroundWorker and sends the outcome to callbacks. The
 * handler must put a Response in e.Result, and its code picks onError or onDone. Each worker stays
 * in activeWorkers from start until it completes or is cancelled, so CancelAllWorkerTasks can
 * reach every pending one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace FENVALIX.Common {
	public static class QJThreadHelper {
		private static List<BackgroundWorker> activeWorkers = new List<BackgroundWorker>();

		public static BackgroundWorker StartTask(
			DoWorkEventHandler doWorkEvent, object arguments,
			Action<object> onDone = null, Action<Exception> onError = null, Action<int> onProgress = null
		) {
			BackgroundWorker worker = new BackgroundWorker();
			activeWorkers.Add(worker);
			worker.WorkerSupportsCancellation = true;

			if (onProgress != null) {
				worker.WorkerReportsProgress = true;
				worker.ProgressChanged += (sender, e) => {
					onProgress(e.ProgressPercentage);
				};
			}

			worker.DoWork += doWorkEvent;
			worker.RunWorkerCompleted += (sender, e) => {
				// This is checked before Result, because reading Result throws once Error is set.
				// When cancelled, onError receives a null exception.
				if (e.Error != null || e.Cancelled) {
					if (onError != null) { onError(e.Error); }
					if (onDone != null) { onDone(null); }
				} else if (e.Result != null) {
					// Result must hold a Response, or the cast throws.
					Response response = (Response)e.Result;
					switch (response.code) {
						case ResultCode.Canceled:
						case ResultCode.Error:
							// If obj is not an Exception, onError receives null.
							if (onError != null) { onError(response.obj as Exception); }
							if (onDone != null) { onDone(null); }
							break;
						case ResultCode.Succeed:
							if (onDone != null) { onDone(response.obj); }
							break;
					}
				}

				activeWorkers.Remove(sender as BackgroundWorker);
			};

			worker.RunWorkerAsync(arguments);
			return worker;
		}

		public static void CancelWorkerTask(BackgroundWorker worker) {
			worker.CancelAsync();
			// The worker is removed at once, so the later completion's Remove finds nothing.
			activeWorkers.Remove(worker);
		}

		public static void CancelAllWorkerTasks() {
			for (int i = 0; i < activeWorkers.Count; i++) {
				// CancelAsync only sets CancellationPending. The DoWork handler has to check it
				// and stop on its own.
				activeWorkers[i].CancelAsync();
			}
		}

		public struct Response {
			public ResultCode code;
			public object obj;

			public Response(ResultCode code, object obj = null) {
				this.code = code;
				this.obj = obj;
			}
		}

		public enum ResultCode {
			Succeed = 0,
			Error = -1,
			Canceled = -2
		}
	}
}
