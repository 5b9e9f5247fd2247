/*
 * Tracks one named operation's progress, result or error and raises the matching event as each is
 * set, synchronously on the calling thread. Both a result and an error force progress to 1, so
 * IsDone becomes true either way. Dispose clears the stored values and detaches every handler.
 */
using System;
using UnityEngine;
using FENVALIX.QJO.Components;

namespace FENVALIX.QJO.View
{
	public class QJOAsyncOp : IDisposable
	{
		public event Action< string, float > OnProgress;
		public event Action< string, QJObject, UnityEngine.Object > OnComplete;
		public event Action< string, string > OnError;

		private UnityEngine.Object _result;
		private QJObject _context; 
		private float _progress;
		private string _name = string.Empty;
		private string _err = string.Empty;

		public QJOAsyncOp( string id, QJObject context )
		{
			_name = id;
			_context = context;
		}

		/// <summary>
		/// True at progress 1 or above, or once a non-empty error is set; calling SetProgress(1f)
		/// alone also counts as done.
		/// </summary>
		public bool IsDone{ get { return _progress >= 1f || !string.IsNullOrEmpty( _err ) ; } }

		public string Name{ get { return _name; } }

		public float Progress{ get { return _progress; } }

		public string Error{ get { return _err; } }

		public QJObject Context{ get { return _context; } }

		public UnityEngine.Object Result{ get { return _result; } }

		public void SetProgress( float progress )
        {
			_progress = progress;

			if( OnProgress != null )
            {
				OnProgress( _name, _progress );
            }
        }

		public void SetResult( UnityEngine.Object result )
        {
			_result = result;
			_progress = 1f;

			if( OnComplete != null )
            {
				OnComplete( _name, _context, _result );
            }
        }


		public void SetErrorMsg( string err )
        {
			_err = err;
			_progress = 1f;

			if( OnError != null )
            {
				OnError( _name, err );
            }
        }

		/// <summary>
		/// After this, Name and Error read null while Progress keeps its last value.
		/// </summary>
		public void Dispose()
        {
			_result = null;
			_err = null;
			_name = null;
			_context = null;

			OnProgress = null;
			OnComplete = null;
			OnError = null;
        }
	}
}
