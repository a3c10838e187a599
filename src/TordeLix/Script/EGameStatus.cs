public enum EGameStatus
{
    Title,
    Playing,
    Die,
    End
}
