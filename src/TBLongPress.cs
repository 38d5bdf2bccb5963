/*
 * A long-press toolbox component. It stores the finger index and position where handlers can read
 * them, then raises the OnLongPress event and sends the OnLongPress message, and it always returns
 * true.
 */
using UnityEngine;

[AddComponentMenu( "FingerGestures/Toolbox/LongPress" )]
public class TBLongPress : TBComponent
{
    public event EventHandler<TBLongPress> OnLongPress;

    public TBComponent.Message message = new TBComponent.Message( "OnLongPress" );

    public bool RaiseLongPress( int fingerIndex, Vector2 fingerPos )
    {
        this.FingerIndex = fingerIndex;
        this.FingerPos = fingerPos;

        if( OnLongPress != null )
            OnLongPress( this );

        Send( message );

        return true;
    }
}
