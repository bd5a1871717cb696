using UnityEngine;
using System;
using System.Collections.Generic;

/* The TouchJoystick script creates and controls two types of joystick:
 * A GUI joystick that follows the finger and a touch pad; both snap
 * back to the center when released. 
 * 
 * The line "[RequireComponent(typeof(GUITexture))]" indicates a
 * dependancy on a GUITexture component attached to the same gameObject.
 */

[RequireComponent(typeof(GUITexture))]
public class TouchJoystick : MonoBehaviour
{
    #region Variables
    #region Inspector Assignable Variables
    /// <summary>
    /// Deadbands are measured in clip space (from -1 to 1).
    /// You can use this value to remove small, drifting background forces.
    /// </summary>
    public Vector2 deadZone = Vector2.zero;
	public bool touchPad;			// Is this a tocuh pad?
	public bool fadeGUI;			// Fades the GUI on touch if enabled
	public bool normalize;			// Makes the joystick function as a diretional pad instead of an analog stick
							
	// Used to indicate how many taps have occured within the specified "touch window".
	// This includes initial touches.
	public int tapCount = -1;			
	#endregion

	// Tag used to locate all the joysticks in the scene.
	// This is a static variable.
	private static string joysticksTag = "joystick";
	
	// Touch pad state Rect object
	private Rect touchZone;
	
	/// <summary>
	/// -1 means no finger is latched; isFingerDown and every grab check rely on that value.
	/// </summary>
	private int lastFingerId = -1;	

	// How long you have to perfrom the next tap to be considered part
	// of the "tap combo"
	// The time delta to accept as a "tap"
	private float tapTimeWindow;	
	/// <summary>
	/// Seconds after a first tap in which further taps add to tapCount instead of starting over at
	/// 1.
	/// </summary>
	private static float tapTimeDelta = 0.3f;   
	
	// Used to initialize the joystick.
	// This is the position on the screen that the finger first
	// touches.
	private Vector2 fingerDownPos;
	
	private float firstDeltaTime;
	
	private	GUITexture gui;			// The GUITexture attached to this gameObject
	private	Rect defaultRect;		// Default rect created from the texture
	
	// The offset of the finger touch from the center of the GUI
	// and the center position
	private Vector2 guiTouchOffset;
	private Vector2 guiCenter;

	// Local boundary of the GUI in screen space.
	private Boundary guiBoundary = new Boundary();
	
	// The list of TouchJoystick objects used to latch and unLatch fingerIds during
	// touch events.
	static List<TouchJoystick> joysticks;
	
	// Has this joystick scipt enumerated the TouchJoystick objects 
	// tagged with "joystick"; locate and add them to the list.
	static bool enumeratedJoysticks;
	#endregion
	
	#region Properties
	/// <summary>
	/// Returns true if the finger is down over or starting at this joystick.
	/// </summary>
	public bool isFingerDown
	{
		get
		{
			return (lastFingerId != -1);
		}
	}
	
	/// <summary>
	/// Latches the finger responsible for moving this joystick and prevents
	/// any of the other joysticks from using the finger. This locks the
	/// finger to this script and allows movement of the joystick.
	/// </summary>
	public int latchedFinger
	{
		// Another joystick calls this when it grabs a finger; if that is the finger held here,
		// this joystick restarts and lets it go.
		set
		{
			if (lastFingerId == value)
			{
                Restart();
			}
		}
	}
    /// <summary>
    /// Returns a -1 to 1 touch value for this joystick
    /// in clip space.
    /// </summary>
	public Vector2 position { get; private set; }
	#endregion

	#region Methods - Region
	// Assumes the tag for "joystick" has been created in the project and adds
	// one to this component by default. If that tag has not been created an error
	// will occur during Awake of this script.
	void Reset()
	{
		// Reset runs in the editor when the component is added, and assigning an undefined tag
		// throws, so the error is logged and rethrown.
		try
		{
			gameObject.tag = joysticksTag;
		}
		catch (Exception)
		{
			Debug.LogError("The \"" + joysticksTag +"\" tag has not yet been defined in the Tag Manager.");
			throw;
		}
	}
	
	void Awake()
	{
		// We require the GUI component to work on. If it does not exist
		// then terminate execution.
		gui = GetComponent<GUITexture>();
		// Without a texture the object is deactivated, so Start and Update never run for it.
		if (gui.texture == null)
		{
            Debug.LogError("Joystick object requires a valid texture!");
            gameObject.SetActive(false);
			return;
		}

		// Locate all the joysticks in the scene and add them to the list.
        if (!enumeratedJoysticks || !joysticks.Contains(this))
        {
            // The list is static and built once a scene, by whichever joystick wakes first; all
            // joysticks then share it.
            try
			{
				GameObject[] joystickObjects = GameObject.FindGameObjectsWithTag(joysticksTag);
				joysticks = new List<TouchJoystick>(joystickObjects.Length);
				
				// Add them to the list.
				foreach(GameObject joystickObject in joystickObjects)
				{
					// Try to get the TouchJoystick component from the object.
					// If one is not there fail.
					TouchJoystick foundJoystick = joystickObject.GetComponent<TouchJoystick>();
					if (foundJoystick == null)
					{
						// Any tagged object lacking the component aborts the scan; the catch below
						// logs and rethrows it.
						throw new NullReferenceException("Joystick gameObject found without a suitable Joystick component.");
					}
					// Found it; add it to the list.
					joysticks.Add(foundJoystick);
				}
				
				// Set the static flag to true
				enumeratedJoysticks = true;
			}
			catch(Exception e)
			{
				Debug.LogError("Error collecting Joystick objects: " + e.Message);
				throw;
			}
		}

        // The transform position must be read before it is zeroed below. With x 0.5 on an
        // 800-pixel-wide screen, 400 is added to the inset's x.
        defaultRect = gui.pixelInset;

        // Pixel offsets are relative to the center of the screen.
        defaultRect.x += transform.position.x * Screen.width;
        defaultRect.y += transform.position.y * Screen.height;
		
		// The Rect is layed out in screen coordinates
		transform.position = new Vector3(0,0,transform.position.z);

		// If it is a touch pad let the touchZone cover the GUI rect
		if (touchPad)
		{
			touchZone = defaultRect;
		}
		else
		{	// The rect is in screen coordinates:
			// Find the center of the GUI rect.
			
			guiTouchOffset.x = defaultRect.width * 0.5f;
			guiTouchOffset.y = defaultRect.height * 0.5f;
			
			// Cache what the screen coordinate for the center of this joystick
			// is so we can normalize the input for returning our current position
			guiCenter.x = defaultRect.x + guiTouchOffset.x;
			guiCenter.y = defaultRect.y + guiTouchOffset.y;


			// Set the local boundary which the GUI is allowed to interact with
			guiBoundary.min.x = defaultRect.x - guiTouchOffset.x;
			guiBoundary.max.x = defaultRect.x + guiTouchOffset.x;
			guiBoundary.min.y = defaultRect.y - guiTouchOffset.y;
			guiBoundary.max.y = defaultRect.y + guiTouchOffset.y;
		}
	}
	
	public void Enable()
	{
		enabled = true;
	}
	
	public void Disable()
	{
		enabled = false;
	}

    /// <summary>
    /// Restarts the joystick.
    /// </summary>
    public void Restart()
    {
        if (gui != null)
        {
            gui.pixelInset = defaultRect;
            lastFingerId = -1;
            position = Vector2.zero;
            fingerDownPos = Vector2.zero;

            if (touchPad && fadeGUI)
            {
                gui.color = new Color(gui.color.r, gui.color.g, gui.color.b, 0.025f);
            }
        }
    }

    /// <summary>
    /// Runs after Awake, so defaultRect, the offsets and the bounds keep the inset size from before
    /// this resize.
    /// </summary>
    void Start()
    {
        gui.pixelInset = new Rect(gui.pixelInset.x, gui.pixelInset.y,
            0.1f * Screen.width, 0.1f * Screen.width);
    }

	void Update()
	{
        int count = Input.touchCount;
			
		// Adjust the tap count
		if (tapTimeWindow > 0)
		{
			tapTimeWindow -= Time.deltaTime;
		}
		else
		{
			tapCount = 0;
		}

        // Is there any input right now? No.
        if (count == 0)
        {
            // With no touches the joystick restarts every frame, which also releases any latched
            // finger.
            Restart();
        }
        else
        {	// Scan through all the touches
            for (int i = 0; i < Input.touchCount; i++)
            {
				Touch touch = Input.GetTouch(i);

                // Subtracting half the size keeps the texture centred under the finger, since the
                // inset is placed by its lower-left corner.
                Vector2 pos = touch.position - guiTouchOffset;
                bool hit = false;

                // Check the position of each finger first.
				if (touchPad && touchZone.Contains(touch.position))
				{
                    hit = true;
				}
                else if (gui.HitTest(touch.position))
				{
                    hit = true;
				}

                // Perform a new grab operation on a touch if it hits this joystick.
                if (hit)
                {
                    // A touch from any finger other than the latched one takes this joystick over.
                    if (lastFingerId == -1 || lastFingerId != touch.fingerId)
                    {
						
                        if (touchPad)
                        {
							if (fadeGUI)
							{
								gui.color = new Color(gui.color.r,gui.color.g,gui.color.b, 0.15f);
							}
							
							lastFingerId = touch.fingerId;
                            fingerDownPos = touch.position;
                        }

                        lastFingerId = touch.fingerId;


						// Adjust tap count
						if (tapTimeWindow > 0)
						{
							tapCount += 1;
						}
						else
						{
							tapCount = 1;
							tapTimeWindow = tapTimeDelta;
						}

						// Latches the finger and locks out every other joystick script
                        // from using it.
                        foreach(TouchJoystick joystick in joysticks)
						{
							// Do not latch the finger to ourselves.
							if (joystick == this)
								continue;
														
							// Latch it.
                            joystick.latchedFinger = touch.fingerId;
						}
                    }
                }
				
                // Track the position of the finger if it is being used to control
                // this joystick.
                if (lastFingerId == touch.fingerId)
                {
					// Override the tap count with what the device reports as it can
					// be more accurate than ours.
					if (touch.tapCount > tapCount)
					{
						tapCount = touch.tapCount;
					}
					
                    if (touchPad)
                    {
						// For the touchpad, the returned "position" is a -1 to 1 range.
                        position = new Vector2(Mathf.Clamp((touch.position.x - fingerDownPos.x)/ (touchZone.width / 2), -1, 1),
                            Mathf.Clamp((touch.position.y - fingerDownPos.y) / (touchZone.height / 2), -1, 1));
                    }
                    else // For joystick GUIs, move the rect with the touch.
                    {
						// Should we begin moving?
						if (touch.phase == TouchPhase.Moved || position != Vector2.zero)
						{
	                        // Re-position the GUI
	                        gui.pixelInset = new Rect(
	                            Mathf.Clamp(pos.x, guiBoundary.min.x, guiBoundary.max.x),
	                            Mathf.Clamp(pos.y, guiBoundary.min.y, guiBoundary.max.y),
	                            gui.pixelInset.width, gui.pixelInset.height);
						}
                    }

                    // Check for finger lift
					if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
					{
                        Restart();
					}
                }
            }
        }

        //Normalize the non-touch pad
        if (!touchPad)
        {
            // Offset from the centre over half the size, e.g. 25 pixels right with half-width 50
            // gives 0.5; the bounds keep it between -1 and 1.
            position = new Vector2((gui.pixelInset.x + guiTouchOffset.x - guiCenter.x) / guiTouchOffset.x,
            (gui.pixelInset.y + guiTouchOffset.y - guiCenter.y) / guiTouchOffset.y);
        }

        // Adjust for dead zone
        var absoluteX = Mathf.Abs(position.x);
        var absoluteY = Mathf.Abs(position.y);

        if (absoluteX < deadZone.x)
        {
            // Report the joystick as being at the center if it is within the dead zone
            position = new Vector2(0, position.y);
        }
        else if (normalize)
        {
            // Rescale the output after taking the dead zone into account
            position = new Vector2(Mathf.Sign(position.x) * (absoluteX - deadZone.x) / (1 - deadZone.x), position.y);
        }
        // Deadzone and scale the y position
        if (absoluteY < deadZone.y)
        {
            // Report the joystick as being at the center if it is within the dead zone
            position = new Vector2(position.x, 0);
        }
        else if (normalize)
        {
            // Rescale the output after taking the dead zone into account
            position = new Vector2(position.x, Mathf.Sign(position.y) * (absoluteY - deadZone.y) / (1 - deadZone.y));
        }
	}
	#endregion
}
