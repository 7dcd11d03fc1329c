/*
 * Logs each Chartboost More Apps and interstitial ad event to the Unity console while debug is
 * set. Awake keeps only the first listener alive across scene loads, destroys any later copy, and
 * calls ChartboostAd.Instance() once. OnEnable subscribes every handler to the static events on
 * ChartboostAdAgent, and OnDisable removes the same set, so a disabled or destroyed listener stops
 * receiving callbacks. Interstitial handlers also log the location string their event carries.
 */
using UnityEngine;

/// <summary>
/// Attach any GameObject with this script attached to it, and it will output
/// Debug Log statements for each Chartboost event it receives.
/// 
/// This is helpful for learning how Chartboost works.
/// If you do not need this, it is highly recommended to remove this GameObject from your game.
/// </summary>
public class ChartboostAdListener : MonoBehaviour
{
    /// <summary>
    /// When false, every handler returns without logging, but OnEnable still subscribes them all.
    /// </summary>
    public bool debug = true;
    
    /// <summary>
    /// Shared by all instances and set only by the first Awake. Nothing in this class resets it, so
    /// once one listener has woken, every later one, such as a copy in a reloaded scene, is
    /// destroyed.
    /// </summary>
    static bool	_instanceFound = false;
    
    void Awake()
    {
        if( _instanceFound )
        {
            // The return skips marking this copy as the instance and skips the second Instance()
            // call.
            Destroy(gameObject);
            return;
        }
        
        _instanceFound = true;
        
        
        // Passing the component still preserves its whole GameObject, so the surviving listener
        // outlives scene changes together with the static flag.
        DontDestroyOnLoad(this);
        ChartboostAd.Instance();
    }
    
    void OnEnable()
    {
        // Each subscription here must have a matching removal in OnDisable. Otherwise the static
        // event keeps a reference to this object after it is destroyed.
        ChartboostAdAgent.OnReceiveAdMoreApps += OnReceiveAdMoreApps;
        ChartboostAdAgent.OnFailedToReceiveAdMoreApps += OnFailedToReceiveAdMoreApps;
        ChartboostAdAgent.OnPresentScreenMoreApps += OnPresentScreenMoreApps;
        ChartboostAdAgent.OnDismissScreenMoreApps += OnDismissScreenMoreApps;
        ChartboostAdAgent.OnLeaveApplicationMoreApps += OnLeaveApplicationMoreApps;

        ChartboostAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
        ChartboostAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
        ChartboostAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
        ChartboostAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;
        ChartboostAdAgent.OnLeaveApplicationInterstitial += OnLeaveApplicationInterstitial;
        ChartboostAdAgent.OnAdMoreAppsClicked += OnAdMoreAppsClicked;
        ChartboostAdAgent.OnAdInterstitialClicked += OnAdInterstitialClicked;
    }

    void OnDisable()
    {
        // Mirrors OnEnable exactly, handler for handler.
        ChartboostAdAgent.OnReceiveAdMoreApps -= OnReceiveAdMoreApps;
        ChartboostAdAgent.OnFailedToReceiveAdMoreApps -= OnFailedToReceiveAdMoreApps;
        ChartboostAdAgent.OnPresentScreenMoreApps -= OnPresentScreenMoreApps;
        ChartboostAdAgent.OnDismissScreenMoreApps -= OnDismissScreenMoreApps;
        ChartboostAdAgent.OnLeaveApplicationMoreApps -= OnLeaveApplicationMoreApps;
		
        ChartboostAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;
        ChartboostAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
        ChartboostAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
        ChartboostAdAgent.OnDismissScreenInterstitial -= OnDismissScreenInterstitial;
        ChartboostAdAgent.OnLeaveApplicationInterstitial -= OnLeaveApplicationInterstitial;
        ChartboostAdAgent.OnAdMoreAppsClicked -= OnAdMoreAppsClicked;
        ChartboostAdAgent.OnAdInterstitialClicked -= OnAdInterstitialClicked;
    }

    /* More Apps Event Handlers */
    void OnReceiveAdMoreApps( )
    {
	// None of the More Apps handlers receive a location. Only the failure handler gets an
	// argument, the error string.
	if(debug)
        	Debug.Log(GetType().ToString() + " - OnReceiveAdMoreApps() Fired.");
    }

    void OnFailedToReceiveAdMoreApps(string err)
    {
	if(debug)
        	Debug.Log(GetType().ToString() + " - OnFailedToReceiveAdMoreApps() Fired. Error: " + err);
    }

    void OnPresentScreenMoreApps( )
    {
	if(debug)
        	Debug.Log(GetType().ToString() + " - OnPresentScreenMoreApps() Fired.");
    }

    void OnDismissScreenMoreApps( )
    {
	if(debug)
        	Debug.Log(GetType().ToString() + " - OnDismissScreenMoreApps() Fired.");
    }


    void OnLeaveApplicationMoreApps( )
    {
	if(debug)
        	Debug.Log(GetType().ToString() + " - OnLeaveApplicationMoreApps() Fired.");
    }

    /* Interstitial Event Handlers */
    void OnReceiveAdInterstitial(string location)
    {
        // Interstitial events pass a location, which is appended to each log line.
        if(debug)
            	Debug.Log(GetType().ToString() + " - OnReceiveAdInterstitial() Fired. Location: " + location);             
	
    }

    void OnFailedToReceiveAdInterstitial(string location, string err)
    {
        if(debug)
            	Debug.Log(GetType().ToString() + " - OnFailedToReceiveAdInterstitial() Fired. Location: " + location + ", Error: " + err);             
	
    }

    void OnPresentScreenInterstitial(string location)
    {
        if(debug)
            	Debug.Log(GetType().ToString() + " - OnPresentScreenInterstitial() Fired. Location: " + location);             
    }

    void OnDismissScreenInterstitial(string location)
    {
        if(debug)
            	Debug.Log(GetType().ToString() + " - OnDismissScreenInterstitial() Fired. Location: " + location);             
    }


    void OnLeaveApplicationInterstitial(string location)
    {
        if(debug)
            	Debug.Log(GetType().ToString() + " - OnLeaveApplicationInterstitial() Fired. Location: " + location);             
	
    }
	
    /// <summary>
    /// Unlike the interstitial click at OnAdInterstitialClicked, this More Apps click event passes
    /// no location.
    /// </summary>
    void OnAdMoreAppsClicked()
    {
        if(debug)
            	Debug.Log(GetType().ToString() + " - OnAdMoreAppsClicked() Fired.");             
	
    }
	
    void OnAdInterstitialClicked(string loc)
    {
        if(debug)
            	Debug.Log(GetType().ToString() + " - OnAdInterstitialClicked() Fired. Location: " + loc);             
	
    }
}
