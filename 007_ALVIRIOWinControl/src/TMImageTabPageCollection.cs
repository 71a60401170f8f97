using System;
using System.Collections;

namespace ALVIRIO.Win.Control
{
	#region TMImageTabPageCollection

	///////////////////////////////////////////////////////////////////////////////
	public class TMImageTabPageCollection : CollectionBase
	{
		///////////////////////////////////////////////////////////////////////////////
		public event IListItemRemovedEventHandler IListItemRemovedEvent;

		///////////////////////////////////////////////////////////////////////////////
		public event IListItemInsertedEventHandler IListItemInsertedEvent;
		
		///////////////////////////////////////////////////////////////////////////////
		public event IListItemChangedEventHandler IListItemChangedEvent;

		///////////////////////////////////////////////////////////////////////////////
		private TMImageTabControl _owner = null;

		///////////////////////////////////////////////////////////////////////////////
		public TMImageTabPageCollection(TMImageTabControl owner)
		{
			// Every page added, inserted or set through this collection gets this owner as its
			// Parent.
			_owner = owner;
		}

		///////////////////////////////////////////////////////////////////////////////
		public TMImageTabPage this[int index]
		{
			get
			{
				return (TMImageTabPage)List[index];
			}

			set
			{
				// The page being replaced is detached before the new one is stored and attached
				// after it. Only pages still in the list keep the owner as parent.
				if ( value == null ) throw new ArgumentNullException("value");

				((TMImageTabPage)List[index]).Parent = null;
				List[index] = value;
				((TMImageTabPage)List[index]).Parent = _owner;
			}
		}
		
		///////////////////////////////////////////////////////////////////////////////
		public int Add(TMImageTabPage val)
		{
			if ( val == null )
				throw new ArgumentNullException("val");

			// Parent is set before the list changes, so IListItemInsertedEvent handlers see the
			// page already attached.
			val.Parent = _owner;
			return List.Add(val);
		}
		
		///////////////////////////////////////////////////////////////////////////////
		public int IndexOf(TMImageTabPage val)
		{
			if ( val == null )
				throw new ArgumentNullException("val");

			return List.IndexOf(val);
		}
		
		///////////////////////////////////////////////////////////////////////////////
		public void Insert(int index, TMImageTabPage val)
		{
			if ( val == null ) throw new ArgumentNullException("val");

			val.Parent = _owner;
			List.Insert(index, val);
		}
		
		///////////////////////////////////////////////////////////////////////////////
		public void Remove(TMImageTabPage val)
		{
			if ( val == null ) throw new ArgumentNullException("val");

			// CollectionBase throws ArgumentException if the page is not in the list, and Parent
			// is then left unchanged. When the removal succeeds, IListItemRemovedEvent fires while
			// Parent is still the owner.
			List.Remove(val);
			val.Parent = null;
		}
		
		///////////////////////////////////////////////////////////////////////////////
		public bool Contains(TMImageTabPage val)
		{
			if ( val == null ) throw new ArgumentNullException("val");

			return List.Contains(val);
		}

		///////////////////////////////////////////////////////////////////////////////
		protected override void OnValidate(object val)
		{
			// CollectionBase calls this before every insert, set and remove. The exact-type check
			// rejects subclasses of TMImageTabPage.
			if ( val == null ) throw new ArgumentNullException("val");

			if ( ! val.GetType().Equals(typeof(TMImageTabPage)) )
				throw new ArgumentException("value must be of type TMImageTabPage.", "val");
		}

		///////////////////////////////////////////////////////////////////////////////
		protected override void OnInsertComplete(int index, object value)
		{
			// Events fire only after the list has changed, so handlers can read the new Count and
			// contents.
			base.OnInsertComplete(index, value);

			if ( IListItemInsertedEvent != null )
				IListItemInsertedEvent(this, new IListItemInsertedEventArgs(index, value));
		}

		///////////////////////////////////////////////////////////////////////////////
		protected override void OnRemoveComplete(int index, object value)
		{
			// Clear() does not come through here. It raises no removed events and leaves each
			// page's Parent as it was.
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

	#endregion TMImageTabPageCollection
}
