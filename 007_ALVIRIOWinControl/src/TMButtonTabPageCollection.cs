using System;
using System.Collections;

namespace ALVIRIO.Win.Control
{
	#region TMButtonTabPageCollection

	///////////////////////////////////////////////////////////////////////////////
	public class TMButtonTabPageCollection : CollectionBase
	{
		///////////////////////////////////////////////////////////////////////////////
		public event IListItemRemovedEventHandler IListItemRemovedEvent;

		///////////////////////////////////////////////////////////////////////////////
		public event IListItemInsertedEventHandler IListItemInsertedEvent;
		
		///////////////////////////////////////////////////////////////////////////////
		public event IListItemChangedEventHandler IListItemChangedEvent;

		///////////////////////////////////////////////////////////////////////////////
		private TMButtonTabControl _owner = null;

		///////////////////////////////////////////////////////////////////////////////
		public TMButtonTabPageCollection(TMButtonTabControl owner)
		{
			// This mirrors TMImageTabPageCollection for TMButtonTabPage, with the same parenting
			// order, null checks and event timing.
			_owner = owner;
		}

		///////////////////////////////////////////////////////////////////////////////
		public TMButtonTabPage this[int index]
		{
			get
			{
				return (TMButtonTabPage)List[index];
			}

			set
			{
				if ( value == null ) throw new ArgumentNullException("value");

				((TMButtonTabPage)List[index]).Parent = null;
				// The old page is detached before replacement and the new page attached after it.
				List[index] = value;
				((TMButtonTabPage)List[index]).Parent = _owner;
			}
		}
		
		///////////////////////////////////////////////////////////////////////////////
		public int Add(TMButtonTabPage val)
		{
			if ( val == null )
				throw new ArgumentNullException("val");

			val.Parent = _owner;
			return List.Add(val);
		}
		
		///////////////////////////////////////////////////////////////////////////////
		public int IndexOf(TMButtonTabPage val)
		{
			if ( val == null )
				throw new ArgumentNullException("val");

			return List.IndexOf(val);
		}
		
		///////////////////////////////////////////////////////////////////////////////
		public void Insert(int index, TMButtonTabPage val)
		{
			if ( val == null ) throw new ArgumentNullException("val");

			val.Parent = _owner;
			List.Insert(index, val);
		}
		
		///////////////////////////////////////////////////////////////////////////////
		public void Remove(TMButtonTabPage val)
		{
			if ( val == null ) throw new ArgumentNullException("val");

			// Throws ArgumentException when the page is absent. Parent is cleared only after a
			// successful removal and its event.
			List.Remove(val);
			val.Parent = null;
		}
		
		///////////////////////////////////////////////////////////////////////////////
		public bool Contains(TMButtonTabPage val)
		{
			if ( val == null ) throw new ArgumentNullException("val");

			return List.Contains(val);
		}

		///////////////////////////////////////////////////////////////////////////////
		protected override void OnValidate(object val)
		{
			if ( val == null ) throw new ArgumentNullException("val");

			// The exact-type check rejects subclasses of TMButtonTabPage.
			if ( ! val.GetType().Equals(typeof(TMButtonTabPage)) )
				throw new ArgumentException("value must be of type TMButtonTabPage.", "val");
		}

		///////////////////////////////////////////////////////////////////////////////
		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);

			if ( IListItemInsertedEvent != null )
				IListItemInsertedEvent(this, new IListItemInsertedEventArgs(index, value));
		}

		///////////////////////////////////////////////////////////////////////////////
		protected override void OnRemoveComplete(int index, object value)
		{
			// Clear() raises no removed events here.
			base.OnRemoveComplete(index, value);

			if ( IListItemRemovedEvent != null )
				IListItemRemovedEvent(this, new IListItemRemovedEventArgs(index, value));
		}

		///////////////////////////////////////////////////////////////////////////////
		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			base.OnSetComplete (index, oldValue, newValue);

			if ( IListItemChangedEvent != null )
				IListItemChangedEvent(this, new IListItemChangedEventArgs(index, oldValue, newValue));
		}
	}

	#endregion TMButtonTabPageCollection
}
