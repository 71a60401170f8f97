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
