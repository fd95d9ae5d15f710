// Stands in for the Advanced Inspector plug-in: its dictionary and the attributes that show fields in the editor.
using System;
using System.Collections.Generic;

namespace AdvancedInspector {
	public class UDictionary<TKey, TValue> : Dictionary<TKey, TValue> {
	}

	public class AdvancedInspectorAttribute : Attribute {
	}

	public class InspectAttribute : Attribute {
	}
}
