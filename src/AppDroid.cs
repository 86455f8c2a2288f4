/*
 * Android application class that runs at startup: in debug builds it has WebClientWP ignore
 * certificate errors, then calls CustomExceptionHandler.SendReport, then hooks the runtime's
 * unhandled-exception event so stack traces go to the console and to WriteToFile.
 */
using System;
using Android.App;
using Android.Runtime;
using DorlaTor;
using DorlaTor.Droid.Util;
using DorlaTor.Net.Wordpress;

[Application]
public class AppDroid: Application
{

    /// <summary>
    /// The Android runtime uses this handle-and-ownership constructor to create the managed peer.
    /// </summary>
    public AppDroid(IntPtr handle, JniHandleOwnership ownerShip): base(handle, ownerShip)
    {

    }

    public override void OnCreate()
    {
        base.OnCreate();

        if (MyApp.DEBUG)
        {
            //Unssl web client for ssl errors
            WebClientWP.IgnoreBadCertificates();
        }

        new CustomExceptionHandler().SendReport();

        AndroidEnvironment.UnhandledExceptionRaiser += MyApp_UnhandledExceptionHandler;
    }

    void MyApp_UnhandledExceptionHandler(object sender, RaiseThrowableEventArgs e)
    {
        System.Console.WriteLine("StackTrace " + e.Exception.StackTrace);

        new CustomExceptionHandler().WriteToFile("*****" + e.Exception.StackTrace);
    }
    protected override void Dispose(bool disposing)
    {
        // Detach the handler before base disposal so the static event no longer references this
        // instance.
        AndroidEnvironment.UnhandledExceptionRaiser -= MyApp_UnhandledExceptionHandler;
        base.Dispose(disposing);
    }
}
