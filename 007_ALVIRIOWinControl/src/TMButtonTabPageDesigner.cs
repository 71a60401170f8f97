/*
 * Sets how the designer lets a sited page be selected at design time: in design mode only a
 * visible selection frame is offered, otherwise the base rules apply.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace ALVIRIO.Win.Control
{
	#region TMButtonTabPageDesigner

	///////////////////////////////////////////////////////////////////////////////
	public class TMButtonTabPageDesigner : ControlDesigner
	{
		///////////////////////////////////////////////////////////////////////////////
		public override SelectionRules SelectionRules
		{
			get
			{
				// Visible alone leaves out the Moveable and sizing flags, so the page cannot be
				// dragged or resized on the design surface.
				if ( this.Component.Site != null && this.Component.Site.DesignMode == true )
					return SelectionRules.Visible;
				else
					return base.SelectionRules;
			}
		}
	}

	#endregion TMButtonTabPageDesigner
}
