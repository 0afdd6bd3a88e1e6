/*
 * Named input axis whose value is set internally and negated when inverse is on. The serialized
 * name changes only to a different, non-empty string.
 */
using System;
using UnityEngine;

namespace TouchControlsKit {
	
	[Serializable]
	public sealed class Axis {
		
		public bool inverse;
		public bool enabled = true;
		
		[SerializeField]
		private string name = string.Empty;
		
		internal float value { get; private set; }
		
		public string Name {
			
			get { 
				return name; 
			}
			
			set { 
				if(name == value || value == string.Empty) return;
				name = value; 
			}
		}
		
		public Axis( string m_Name ) {
			name = ( name == string.Empty ) ? m_Name : name;
		}

		internal void SetValue( float m_value ) {
			
			// For example, with inverse on, an input of 0.7 is stored as −0.7.
			value = inverse ? - m_value : m_value;
		}
	}
}
