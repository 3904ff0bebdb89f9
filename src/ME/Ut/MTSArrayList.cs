/*
 * A queue of objects whose every operation locks on the instance: Add appends at the end and
 * GetFirstAndRemoveIt takes from the front.
 */
using System.Collections;

namespace ME.Ut
{
	public class MTSArrayList
	{
		private ArrayList ArrData { get; } = new ArrayList();

		public int Count
		{
			get { 
				lock(this)
				{
					return ArrData.Count;
				}
			}
		}

		public MTSArrayList()
		{
		}

		public void Add(object obj)
		{
			lock(this)
			{
				ArrData.Add(obj);
			}
		}
		
		public void Clear()
		{
			lock(this)
			{
				ArrData.Clear();
			}
		}

		
		public object GetFirstAndRemoveIt()
		{
			lock(this)
			{
				if (ArrData.Count > 0)
				{
					object obj = ArrData[0];
					ArrData.RemoveAt(0);
					return obj;
				}
				// Null signals an empty queue, though a stored null also comes back as null.
				return null;
			}
		}
		
	}
}
