using UnityEngine;

    /// This is a simple class which detects both mouse raycast hits and also screen touches
    /// A singleton which you can query for a Mouse / Touch ray hit with any collider in the scene
    public class ClickAndTouchDetective : MonoBehaviour
    {
        #region Properties

        // The maximum timer between clicks to determine if it's a click chain such as a double click, or triple click etc
        private float _ClickChainTimeLimit = 0.3f;

        /// Just our hit result
        private RaycastHit _RayHitInfo;

        // tells us if the user is clicking or touching the screen
        private bool _bTouched = false;

        // Flag to track if touch system has hit anything or not
        public bool HasResult { get; private set; }

        // When the user starts a touch or mouse click
        public bool ClickOrTouchStarted { get; private set; }

        /// When the user releases a touch or mouse click
        public bool ClickOrTouchEnded { get; private set; }

        // When the user is continuing to hold a touch or mouse click
        public bool ClickOrTouchActive { get; private set; }

		// Ray hit Info
		public RaycastHit RayHitInfo
		{
			get { return this._RayHitInfo; }
		}

        // A layer mask to collide against
        private int _layerMask;

        // We need a reference to a camera to cast a ray from
        private Camera _cam;

		/// Allows us to track when a second mouse1 button click has occured
		public int ClickChainCount { get; private set; }

		/// An accumulation of our clicks so we know how many clicks have occured
		private float _ClickChainTimer = 0f;

		//	Track where we clicked in the screen
		public Vector2 ScreenCoords {get; private set;}

        #endregion

        #region Singleton Implementation
        private static ClickAndTouchDetective _Instance;
        /// <summary>
        /// Returns the detective already in the scene if there is one. Otherwise it adds one to the
        /// main camera, so callers can use Instance without placing it by hand.
        /// </summary>
        public static ClickAndTouchDetective Instance
        {
            get
            {
                if (!_Instance)
                {
                    _Instance = (ClickAndTouchDetective)FindObjectOfType(typeof(ClickAndTouchDetective));

                    if (!_Instance)
                    {
                        // It goes on the main camera's object because Awake reads the Camera from
                        // this same GameObject.
                        _Instance = Camera.main.gameObject.AddComponent<ClickAndTouchDetective>();
                    }
                }

                return _Instance;
            }
        }

        #endregion

        void Awake()
        {
            // A Camera must be on this GameObject, because every ray here is cast from it.
            _cam = GetComponent<Camera>();
        }
		
		Ray ray;

        void Update()
        {
            _CheckForInput();

            // Only handle Ray Collisions when the user has clicked, or is touching
            if (ClickOrTouchActive)
            {
			  Debug.Log(ScreenCoords + "   aspect: " + _cam.aspect);
                // The ray is kept in a field, so the debug ray below still has a direction on
                // frames without input.
                ray = _cam.ScreenPointToRay(ScreenCoords);

                // The mask keeps every layer except Ignore Raycast and the layer named "Shadow".
                // If no layer has that name, NameToLayer returns -1, and 1 << -1 is 1 << 31, so
                // layer 31 is left out instead.
                HasResult = Physics.Raycast(ray, out _RayHitInfo, Mathf.Infinity, 
				~Physics.IgnoreRaycastLayer 
				& ~(1 << LayerMask.NameToLayer("Shadow")) 
				);
            }

            if (HasResult)
            {
                Debug.DrawLine(transform.position, _RayHitInfo.point, Color.yellow);
            }
            else
            {
                Debug.DrawRay(transform.position, ray.direction * 1000, Color.yellow);
            }
        }

        /// Our utility function to check what is being clicked or touched
        public bool CheckSpecificLayer(int layer, out RaycastHit hitResult)
        {
            // layer is a bit mask, not a layer index. For layer 8, pass 1 << 8.
            return Physics.Raycast(_cam.ScreenPointToRay(ScreenCoords), out hitResult, Mathf.Infinity, layer);
        }

        /// <summary>
        /// HasResult is cleared here before Update's raycast, so it is true only when that raycast
        /// ran and hit this frame.
        /// </summary>
        private void _CheckForInput()
        {
            // By default, assume we have no result
            HasResult = false;

			/// Allows multiple Clicks to Register
			_ClickChainTimer += Time.deltaTime;

			// A start within 0.3 s of the previous start adds to the chain, and a later start
			// resets it to 1. Starts at 0.0, 0.2 and 0.45 s give 1, 2, 3, and a start at 0.8 s
			// gives 1 again.
			if(ClickOrTouchStarted)
			{
				if(_ClickChainTimer > _ClickChainTimeLimit)
				{
					ClickChainCount = 1;
				}else{
					ClickChainCount++;
				}
				_ClickChainTimer = 0;
			}

        }
		
		//return true if the mouse is on the touched gameObject
		public bool WasObjectTouched(GameObject obj){
			if(!HasResult){return false;}
			// This is true only on the frame a click or touch starts over obj. IsTouchingObject
			// stays true for as long as the press lasts.
			return RayHitInfo.collider.gameObject == obj && ClickOrTouchStarted;
		}

		public bool IsTouchingObject(GameObject obj){
			if(!HasResult){return false;}
			return RayHitInfo.collider.gameObject == obj && ClickOrTouchActive;
		}


    }
