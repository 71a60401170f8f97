using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;

namespace ALVIRIO.Win.Control
{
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
				return new TMSpanTableText(int.Parse(parts[0]), parts[1]);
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
}
