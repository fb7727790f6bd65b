/// <summary>
/// Rows of the common config table (CommonConfig ids) read by name.
/// </summary>
public enum CommonEnum
{
    CAMERA_CTRL = 60,
    CAMREA_SIZE_TO_DEFAULT_RATE = 61,
}
