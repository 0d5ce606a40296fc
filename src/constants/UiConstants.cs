/*
 * Supplies fixed display strings and pixel sizes and offsets for media player controls; the
 * vertical gap of 180 is 20 more than the 160-pixel player height.
 */
namespace StreamGuard1.constants 
{
    class UiConstants
    {
        public const string YES = "Yes";
        public const string NO = "No";
        public const int DEFAULT_PLAYER_SIZE_HORIZONTAL = 160;
        public const int DEFAULT_PLAYER_SIZE_VERTICAL = 160;
        public const int DEFAULT_PLAYER_LOCATION_X_MARGIN = 8;
        public const int DEFAULT_PLAYER_LOCATION_Y_MARGIN = 16;
        public const int DEFAULT_PLAYER_LOCATION_X_GAP = 0;
        public const int DEFAULT_PLAYER_LOCATION_Y_GAP = 180;
    }
}
