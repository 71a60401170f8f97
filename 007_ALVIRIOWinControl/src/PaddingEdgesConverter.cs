/*
 * Makes a PaddingEdges value expandable in a PropertyGrid, listing its edge properties beneath it.
 */
using System;
using System.ComponentModel;

namespace ALVIRIO.Win.Control {
    /// <summary>
    /// Used for exposing the sub properties of Padding in a Forms PropertyGrid
    /// </summary>
    public class PaddingEdgesConverter : TypeConverter {
        public override bool GetPropertiesSupported(System.ComponentModel.ITypeDescriptorContext context) {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(System.ComponentModel.ITypeDescriptorContext context, object value, Attribute[] attributes) {
            PropertyDescriptorCollection defaultProps = TypeDescriptor.GetProperties(typeof(PaddingEdges), attributes);
            // The properties come from the type rather than the passed value, and are ordered with
            // All first, then Left, Top, Right and Bottom.
            return defaultProps.Sort(new string[] {"All", "Left", "Top", "Right", "Bottom"});
        }
    }
}
