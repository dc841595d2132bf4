using System;
using System.Collections;

namespace Aries.Coroutines
{
	/// <summary>
	/// Base of the scheduled operations: the scheduler calls Update each frame until a result or an
	/// error is set. As an IEnumerator it keeps a coroutine waiting until it is done.
	/// </summary>
	public abstract class BasicOperation : IOperation
	{
		protected OperationResultStatus? resultStatus = null;

		public OperationState State { get; set; }

		public OperationResultStatus? ResultStatus
		{
			get { return resultStatus; }
		}

		public bool IsSucceeded
		{
			get { return resultStatus == OperationResultStatus.Succeeded && Error == null; }
		}

		public bool IsCancelled
		{
			get { return resultStatus == OperationResultStatus.Cancelled; }
		}

		public bool HasError
		{
			get { return Error != null; }
		}

		public Exception Error { get; set; }

		public bool IsDone()
		{
			return resultStatus != null || Error != null;
		}

		public virtual void Prepare()
		{
		}

		public void Update()
		{
			if (IsDone()) return;
			update();
		}

		public void Cancel()
		{
			if (IsDone()) return;
			if (cancel())
			{
				resultStatus = OperationResultStatus.Cancelled;
			}
		}

		protected abstract void update();

		protected virtual bool cancel()
		{
			return true;
		}

		public object Current
		{
			get { return null; }
		}

		public bool MoveNext()
		{
			return !IsDone();
		}

		public virtual void Reset()
		{
			resultStatus = null;
			Error = null;
		}
	}
}
