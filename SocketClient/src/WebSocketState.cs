public enum WebSocketState : int
{
    None = 0,
    Connecting = 1,
    Open = 2,
}
