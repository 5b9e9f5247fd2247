/*
 * Pairs materials with material groups by index and applies each material to the scene objects its
 * group references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENVALIX.QJO.Components;
using UnityEngine;

namespace FENVALIX.QJO.View
{
	public static class QJOSceneColorSetUtil
	{
		public static void ApplyColorSet( List< Material > materials, List< MaterialGroup> groups, Transform specificParent = null )
		{
			// A count mismatch is only logged, and the extra entries on the longer list are
			// ignored; e.g. 3 materials and 2 groups apply 2.
			if( materials.Count != groups.Count )
			{
				Debug.LogWarning("Materials count don't match MaterialGroups count." );
			}

			int count = Mathf.Min( materials.Count, groups.Count );

			for( int i = 0; i < count; i++ )
			{
				QJOSceneUtil.ApplyMaterialToMatGroup(materials [i], groups [i], specificParent);
			}
		}
	}
}
