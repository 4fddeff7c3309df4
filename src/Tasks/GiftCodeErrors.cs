/*
 * String keys naming the gift-code redemption outcomes: empty or short input, already received,
 * channel-exclusive, invalid code, general failure and network error.
 */
namespace Tasks {
    public class GiftCodeErrors {
        public const string INPUT_EMPTY = "GiftAndroidErrorCodeInputEmpty";
        public const string INPUT_LESS = "GiftAndroidErrorCodeInputLess";
        public const string RECEIVED = "GiftAndroidErrorCodeReceived";
        public const string CHANNEL_EXCLUSIVE = "GiftAndroidErrorCodeChannelExclusive";
        public const string INVALID_CODE = "GiftAndroidErrorCodeInvalidCode";
        public const string FAILED = "GiftAndroidErrorCodeFailed";
        public const string NETWORK_ERROR = "GiftAndroidErrorCodeNetwork";
    }
}
