/*
 * Holds one level's state as plain read/write properties that store and return their backing
 * fields, with no validation or side effects.
 */
using UnityEngine;

public class InGameData {

		private bool _hasBoss;
		private string _levelName;
		private bool _underAttack;
		private int _orderIndex;
		private Vector3 _regionPosition;
		/// <summary>
		/// Starts true, so a new instance reports FirstTime until a caller clears it.
		/// </summary>
		private bool _firstTime = true;
		

		#region Properties


		public bool HasBoss {
				get {
						return _hasBoss;
				}
				set {
					
						_hasBoss = value;
				}
		}

		/// <summary>
		/// Any int is accepted, including negatives.
		/// </summary>
		public int IndexRegionOrder {
				get {
						return _orderIndex;
				}
				set {
					
						_orderIndex = value;
				}
		}

		public bool FirstTime {
				get {
					return _firstTime;
				}
				set {
					_firstTime = value;
				}
		}
		
		public string LevelName {
				get {
					return _levelName;
				}
				set {
					_levelName = value;
				}
		}

		public bool UnderAttack {
				get {
					return _underAttack;
				}
				set {
					_underAttack = value;
				}
		}
		
		/// <summary>
		/// Vector3 is a struct, so the getter returns a copy, and changing that copy's fields
		/// leaves the stored position unchanged.
		/// </summary>
		public Vector3 RegionPosition {
				get {
					return _regionPosition;
				}
				set {
					_regionPosition = value;
				}
		}
		#endregion
	
}
