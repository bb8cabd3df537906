// Stand-in for the framework's java.util.Vector: a growable list of objects.
using System.Collections.Generic;

namespace java.util
{
	public class Vector
	{
		private List<object> list_ = new List<object>();

		public object ElementAt(int index) { return list_[index]; }
		public int Size() { return list_.Count; }
		public void AddElement(object o) { list_.Add(o); }
		public void RemoveAllElements() { list_.Clear(); }
		public void RemoveElementAt(int index) { list_.RemoveAt(index); }
		/// <summary>The first index of an element equal to o (Equals), or -1.</summary>
		public int IndexOf(object o) { return list_.IndexOf(o); }
		/// <summary>Removes the first element equal to o; true when one was found.</summary>
		public bool Remove(object o) { return list_.Remove(o); }
	}
}
