/*
 * Scene side of a slot: it owns the instantiated prefab, a highlighter, helper meshes and an
 * optional resize behavior. Init must run before the highlight methods, since they use the
 * Highlighter it adds. Subclasses build their meshes with CreateSlotMesh and react to size changes
 * in Resize.
 */
using System;
using System.IO;
using HighlightingSystem;
using FENVALIX.House;
using UnityEngine;
using UnityEngine.Rendering;

namespace FENVALIX.House
{
	public abstract class ASlotView : IView
	{
		protected IResizeBehavior _slotResizeBehavior;

		private static Material _invisibleMaterial;	
		protected static Material INVISIBLE_MAT
		{
			get
			{
				// The material is fetched once from HouseConstant and shared by every slot mesh.
				if( _invisibleMaterial == null )
				{
					_invisibleMaterial = HouseConstant.INVISIBLE_MATERIAL;
				}

				return _invisibleMaterial;
			}
		}

		private Highlighter _highlighter;

		protected ASlotView() { }

		public GameObject slotPrefab { get; private set; }

		protected override void Init( IModel model )
		{
			_highlighter = gameObject.AddComponent<Highlighter>();
			_highlighter.constantColor = HouseHighlightColors.DEFAULT;
			_highlighter.overlay = true;
		}

		protected abstract void InitResizeBehavior( ASlotModel slotModel );
		public abstract void Resize( ASlotModel slotModel );
		public abstract void SetSubCatCode( string code );

		public void LoadPrefab( string prefabName )
		{
			// The old instance is destroyed first, so a null or empty name just clears the prefab.
			if( slotPrefab != null )
			{
				Destroy( slotPrefab );
			}

			if( string.IsNullOrEmpty( prefabName ) ) {
				return;
			}

			try
			{
				// Only the file name without its extension is used as the asset name in the
				// bundle.
				GameObject assetPrefab = HouseDataManager.prefabBundle.LoadAsset<GameObject>( Path.GetFileNameWithoutExtension( prefabName ) );
				slotPrefab = UnityEngine.Object.Instantiate<GameObject>( assetPrefab );
				// The copy is parented to this view and reset to identity so it sits exactly on
				// the slot's origin.
				slotPrefab.transform.SetParent( transform );
				slotPrefab.transform.localPosition = Vector3.zero;
				slotPrefab.transform.localRotation = Quaternion.identity;
				slotPrefab.transform.localScale = Vector3.one;
			}
			catch( Exception e )
			{
				Debug.LogErrorFormat( "Unable to create slot prefab: {0}\n{1}\n", prefabName, e.Message );
			}
		}

		public TResizeBehavior SetResizeBehavior<TResizeBehavior>() where TResizeBehavior : class
		{
			try
			{
				// If TResizeBehavior does not implement IResizeBehavior, the field becomes null
				// and so does the return value; OnSetResizeBehavior runs only when creation did
				// not throw.
				_slotResizeBehavior = Activator.CreateInstance<TResizeBehavior>() as IResizeBehavior;

				OnSetResizeBehavior();
			}
			catch( Exception e )
			{
				Debug.LogErrorFormat( "Resize behavior creation error: {0}", e.Message );
			}

			return _slotResizeBehavior as TResizeBehavior;
		}

		protected virtual void OnSetResizeBehavior() { }

		public TResizeBehavior GetResizeBehavior<TResizeBehavior>() where TResizeBehavior : class
		{
			return _slotResizeBehavior as TResizeBehavior;
		}

		public Color defaultHightlightColor { get; private set; }

		public void InitialiseHighlight( Color defaultColor )
		{
			defaultHightlightColor = defaultColor;

			SetHighlight( defaultColor );
			// The color is stored and applied but stays hidden until SetHighlightEnabled(true).
			SetHighlightEnabled( false );
		}

		public void SetHighlightEnabled( bool enabled )
		{
			_highlighter.constant = enabled;
		}

		public void SetHighlight( Color normalColor )
		{
			_highlighter.constantColor = normalColor;
		}

		protected GameObject CreateSlotMesh( string name, Vector3 position, Vector3 scale )
		{
			var meshObj = GameObject.CreatePrimitive( PrimitiveType.Cube );
			// The cube's collider is removed, so the helper mesh takes no physics hits.
			Destroy( meshObj.GetComponent<BoxCollider>() );

			meshObj.name = name;

			meshObj.transform.SetParent( transform );
			meshObj.transform.localPosition = position;
			meshObj.transform.localScale = scale;
			meshObj.transform.localRotation = Quaternion.identity;

			var meshRenderer = meshObj.GetComponent<MeshRenderer>();
			meshRenderer.sharedMaterial = INVISIBLE_MAT;
			meshRenderer.shadowCastingMode = ShadowCastingMode.Off;
			meshRenderer.receiveShadows = false;

			return meshObj;
		}

		public void SetMirrorHorizontal( bool toMirror )
		{
			SetMirror( 0, toMirror );
		}

		public void SetMirrorVertical( bool toMirror )
		{
			// Vertical mirroring flips the prefab's Z scale, horizontal its X scale.
			SetMirror( 2, toMirror );
		}

		private void SetMirror( int axisIndex, bool toMirror )
		{
			if( axisIndex < 0 || axisIndex > 2 ) {
				return;
			}

			if( slotPrefab == null ) {
				return;
			}

			Vector3 localScale = slotPrefab.transform.localScale;
			// The sign is set from the absolute value, so repeated calls give the same result: a
			// scale of -1 with toMirror true stays -1 rather than flipping back.
			localScale[axisIndex] = Mathf.Abs( localScale[axisIndex] ) * ( toMirror ? -1 : 1 );
			slotPrefab.transform.localScale = localScale;
		}
	}
}
