/// <summary>
/// Ledge-hanging phases, declared in order from transition to finished.
/// </summary>
public enum LedgeHangingState 
{		
    TRANSITION,
    HANG,
    CLIMBING,
    FINISHED		
}
