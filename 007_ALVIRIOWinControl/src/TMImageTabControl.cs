using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Reflection;

namespace ALVIRIO.Win.Control
{
	#region IListItemEventArgs Classes

	///////////////////////////////////////////////////////////////////////////////
	public class IListItemEventArgs : EventArgs
	{
		///////////////////////////////////////////////////////////////////////////////
		public int Index
		{
			get
			{
				return _index;
			}
		}

		///////////////////////////////////////////////////////////////////////////////
		public object Item
		{
			get
			{
				return _item;
			}
		}

		///////////////////////////////////////////////////////////////////////////////
		private int _index = -1;
		private object _item = null;

		///////////////////////////////////////////////////////////////////////////////
		public IListItemEventArgs(int index, object item)
		{
			// Index is the item's position in the list when the event fires; Item is the page that
			// was inserted or removed.
			_index = index;
			_item = item;
		}
	}

	///////////////////////////////////////////////////////////////////////////////
	public class IListItemRemovedEventArgs : IListItemEventArgs
	{
		///////////////////////////////////////////////////////////////////////////////
		public IListItemRemovedEventArgs(int index, object item) : base(index, item)
		{
		}
	}

	///////////////////////////////////////////////////////////////////////////////
	public class IListItemInsertedEventArgs : IListItemEventArgs
	{
		///////////////////////////////////////////////////////////////////////////////
		public IListItemInsertedEventArgs(int index, object item) : base(index, item)
		{
		}
	}

	///////////////////////////////////////////////////////////////////////////////
	public class IListItemChangedEventArgs : EventArgs
	{
		///////////////////////////////////////////////////////////////////////////////
		public int Index
		{
			get
			{
				return _index;
			}
		}

		///////////////////////////////////////////////////////////////////////////////
		public object OldItem
		{
			get
			{
				return _oldItem;
			}
		}

		///////////////////////////////////////////////////////////////////////////////
		public object NewItem
		{
			get
			{
				return _newItem;
			}
		}

		///////////////////////////////////////////////////////////////////////////////
		private int _index = -1;
		private object _oldItem = null;
		private object _newItem = null;

		///////////////////////////////////////////////////////////////////////////////
		public IListItemChangedEventArgs(int index, object oldItem, object newItem)
		{
			// Index is the slot that was overwritten; oldItem is the page that left it and newItem
			// the page now there.
			_index = index;
			_oldItem = oldItem;
			_newItem = newItem;
		}
	}

	#endregion IListItemEventArgs Classes

	#region TabAlignmentEventArgs Class

	///////////////////////////////////////////////////////////////////////////////
	public class TabAlignmentEventArgs : EventArgs
	{
		///////////////////////////////////////////////////////////////////////////////
		public TabAlignment Alignment
		{
			get
			{
				return _align;
			}
		}

		///////////////////////////////////////////////////////////////////////////////
		private TabAlignment _align = TabAlignment.Top;

		///////////////////////////////////////////////////////////////////////////////
		public TabAlignmentEventArgs(TabAlignment align)
		{
			_align = align;
		}	
	}

	#endregion TabAlignmentEventArgs Class

	#region TMSpanTableText class

	///////////////////////////////////////////////////////////////////////////////	
	[TypeConverter(typeof(TMSpanTableTextConverter))]
	public class TMSpanTableText
	{
		///////////////////////////////////////////////////////////////////////////////
		public int XOffset
		{
			get
			{
				return _xoff;
			}

			set
			{
				_xoff = value;	
			}
		}

		///////////////////////////////////////////////////////////////////////////////
		public string Text
		{
			get
			{
				return _text;

			}

			set
			{
				_text = value;
			}
		}

		///////////////////////////////////////////////////////////////////////////////
		public TMSpanTableText() : this(0, string.Empty)
		{
		}

		///////////////////////////////////////////////////////////////////////////////
		private int _xoff = 0;
		private string _text = null;

		///////////////////////////////////////////////////////////////////////////////
		public TMSpanTableText(int xoff, string text)
		{
			// The parameterless constructor passes 0 and an empty string, so Text starts null only
			// if null is passed here.
			_xoff = xoff;
			_text = text;
		}
	}

	#endregion TMSpanTableText class

	#region TMSpanTableTextConverter class

	///////////////////////////////////////////////////////////////////////////////
	public class TMSpanTableTextConverter : TypeConverter
	{
		///////////////////////////////////////////////////////////////////////////////
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if ( sourceType.Equals(typeof(string)) ) 
			{
				return true;
			}

			return base.CanConvertFrom(context, sourceType);
		}

		///////////////////////////////////////////////////////////////////////////////
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			string strVal = value as string;

			if ( strVal != null )
			{
				// The format is "<xOffset>,<Text>", for example "12,Total" gives XOffset 12 and
				// Text "Total". A comma inside Text makes more than two parts.
				string[] parts = strVal.Split(',');

				// Exactly two parts are accepted, so "5" and "5,a,b" are both rejected.
				if ( ! parts.Length.Equals(2) )
					throw new ArgumentException("TMSpanTableText string must be of from <xOffset>,<Text>");

				// int.Parse throws FormatException when the offset part is not an integer, such as
				// "x,Total".
				TMSpanTableText val = new TMSpanTableText(int.Parse(parts[0]), parts[1]);
			
				return val;
			}

			return base.ConvertFrom(context, culture, value);
		}

		///////////////////////////////////////////////////////////////////////////////
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if ( destinationType.Equals(typeof(InstanceDescriptor)) ||
				destinationType.Equals(typeof(string)) )
				return true;

			return base.CanConvertTo(context, destinationType);
		}
	
		///////////////////////////////////////////////////////////////////////////////
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if ( destinationType.Equals(typeof(string)) )
			{
				TMSpanTableText val = (TMSpanTableText)value;

				// A null Text is written as "12,", which parses back as an empty string rather
				// than null.
				return string.Format("{0},{1}", val.XOffset, val.Text);
			}
			else if ( destinationType.Equals(typeof(InstanceDescriptor)) )
			{
				TMSpanTableText val = (TMSpanTableText)value;
				Type type = typeof(TMSpanTableText);
				// The designer serializes the value as a call to the (int, string) constructor.
				// Changing that signature makes GetConstructor return null.
				ConstructorInfo ctor = type.GetConstructor(new Type[] {typeof(int), typeof(string)});

				return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, new object[] {val.XOffset, val.Text});
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	#endregion TMSpanTableTextConverter class

	#region TMSpanTableTextCollection class

	///////////////////////////////////////////////////////////////////////////////
	public class TMSpanTableTextCollection : CollectionBase
	{
		///////////////////////////////////////////////////////////////////////////////
		public TMSpanTableText this[int index]
		{
			get
			{
				return (TMSpanTableText)List[index];
			}

			set
			{
				List[index] = value;
			}
		}
		
		///////////////////////////////////////////////////////////////////////////////
		public int Add(TMSpanTableText val)
		{
			return List.Add(val);
		}
		
		///////////////////////////////////////////////////////////////////////////////
		public int IndexOf(TMSpanTableText val)
		{
			return List.IndexOf(val);
		}
		
		///////////////////////////////////////////////////////////////////////////////
		public void Insert(int index, TMSpanTableText val)
		{
			List.Insert(index, val);
		}
		
		///////////////////////////////////////////////////////////////////////////////
		public void Remove(TMSpanTableText val)
		{
			List.Remove(val);
		}
		
		///////////////////////////////////////////////////////////////////////////////
		public bool Contains(TMSpanTableText val)
		{
			return List.Contains(val);
		}

		///////////////////////////////////////////////////////////////////////////////
		protected override void OnValidate(object val)
		{
			// This checks for the exact type, so subclasses of TMSpanTableText are rejected as
			// well.
			if ( ! val.GetType().Equals(typeof(TMSpanTableText)) )
				throw new ArgumentException("value must be of type TMSpanTableText.", "val");
		}
	}

	#endregion TMSpanTableTextCollection class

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
			int index = List.Add(val);

			return index;
		}
		
		///////////////////////////////////////////////////////////////////////////////
		public int IndexOf(TMImageTabPage val)
		{
			if ( val == null )
				throw new ArgumentNullException("val");

			int index = List.IndexOf(val);

			return index;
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
			int index = List.Add(val);

			return index;
		}
		
		///////////////////////////////////////////////////////////////////////////////
		public int IndexOf(TMButtonTabPage val)
		{
			if ( val == null )
				throw new ArgumentNullException("val");

			int index = List.IndexOf(val);

			return index;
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

	#region TMImageTabControlDesigner

	///////////////////////////////////////////////////////////////////////////////
	public class TMImageTabControlDesigner : ControlDesigner
	{
		///////////////////////////////////////////////////////////////////////////////
		private DesignerVerbCollection _verbs = null;

		///////////////////////////////////////////////////////////////////////////////
		private DesignerVerb _removeVerb = null;

		///////////////////////////////////////////////////////////////////////////////
		private DesignerVerb _addVerb = null;

		///////////////////////////////////////////////////////////////////////////////
		public TMImageTabControlDesigner() : base()
		{
			// Both verbs are created once and reused by the Verbs collection.
			_addVerb = new DesignerVerb("탭 추가", new EventHandler(OnAdd));
			_removeVerb = new DesignerVerb("탭 제거", new EventHandler(OnRemove));
		}

		///////////////////////////////////////////////////////////////////////////////
		protected void OnAdd(object sender, EventArgs e)
		{
			TMImageTabControl tabCtrl = (TMImageTabControl)this.Component;			
			MemberDescriptor property = TypeDescriptor.GetProperties(this.Component)["TabPages"];
			IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));

			if ( host != null )
			{
				DesignerTransaction transaction = null;

				try
				{
					try
					{
						// The transaction groups page creation and the add into one designer
						// action. RaiseComponentChanging can throw CheckoutException if the file
						// cannot be changed.
						transaction = host.CreateTransaction(string.Format("탭 추가 : {0}", this.Component.Site.Name));
						RaiseComponentChanging(property);
					}
					catch ( CheckoutException ex )
					{
						// A cancelled checkout aborts silently. The finally block still commits
						// any transaction already opened.
						if ( ex == CheckoutException.Canceled )
							return;
						else
							throw ex;
					}

					// The host sites the new page and gives it a unique component name.
					TMImageTabPage page = (TMImageTabPage)host.CreateComponent(typeof(TMImageTabPage));

					string name = null;
					PropertyDescriptor descriptor = TypeDescriptor.GetProperties(page)["Name"];
				
					if ( (descriptor != null) && (descriptor.PropertyType == typeof(string)) )
						name = (string)descriptor.GetValue(page);		

					// The page's Text is set to its design name so the new tab has a visible
					// caption.
					if ( name != null )
						page.Text = name;

					tabCtrl.TabPages.Add(page);
					// Passing null old and new values only tells the designer that TabPages
					// changed.
					RaiseComponentChanged(property, null, null);
				}
				finally
				{
					if ( transaction != null )
						transaction.Commit();
				}
			}
		}

		///////////////////////////////////////////////////////////////////////////////
		protected void OnRemove(object sender, EventArgs e)
		{
			TMImageTabControl tabCtrl = (TMImageTabControl)this.Component;

			if ( ( tabCtrl != null ) && ( tabCtrl.TabPages.Count > 0 ) )
			{
				MemberDescriptor property = TypeDescriptor.GetProperties(this.Component)["TabPages"];
				// Remove always takes the last page.
				TMImageTabPage page = tabCtrl.TabPages[tabCtrl.TabPages.Count - 1];

				IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));

				if ( host != null )
				{
					DesignerTransaction transaction = null;

					try
					{
						try
						{
							// The caption reads the page's Site, so the last page must be sited,
							// as pages created by OnAdd are.
							transaction = host.CreateTransaction(string.Format("탭 삭제 : {0}.{1}", this.Component.Site.Name, page.Site.Name));
							RaiseComponentChanging(property);
						}
						catch ( CheckoutException ex )
						{
							if ( ex == CheckoutException.Canceled )
								return;
							else
								throw ex;
						}

						// The page is destroyed through the host so it also leaves the designer
						// container.
						host.DestroyComponent(page);
						RaiseComponentChanged(property, null, null);
					}
					finally
					{
						if ( transaction != null )
							transaction.Commit();
					}
				}
			}
		}

		///////////////////////////////////////////////////////////////////////////////
		public override DesignerVerbCollection Verbs
		{
			get
			{
				if ( _verbs == null )
				{					
					_verbs = new DesignerVerbCollection();
					_verbs.Add(_addVerb);
					_verbs.Add(_removeVerb);
				}

				// This is recomputed on every read, so the remove verb is disabled whenever no
				// pages exist.
				_removeVerb.Enabled = ((TMImageTabControl)this.Component).TabPages.Count > 0;
				
				return _verbs;
			}
		}
	}

	#endregion TMImageTabControlDesigner
}
