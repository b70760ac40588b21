// Stand-in for the Unity engine (UnityEngine): the script attributes the game carries (no editor here, so they only exist).
using System;

namespace UnityEngine
{
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored; Unity would add the required component too.
		/// </summary>
		public RequireComponent (Type requiredComponent)
		{
		}
	}

	public sealed class ExecuteInEditMode : Attribute
	{
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}
}
