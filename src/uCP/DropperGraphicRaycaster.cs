/*
 * A GraphicRaycaster whose sort-order priority comes from the Inspector field _priority,
 * defaulting to 1, rather than the base value.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace uCP
{
	public class DropperGraphicRaycaster : UnityEngine.UI.GraphicRaycaster
	{
		public int _priority = 1;
		public override int sortOrderPriority
		{
			get
			{
				return _priority;
			}
		}
	}
}
