/*
 * Redeems a gift code against a remote gift server and grants its rewards. SendGiftQueryInfo
 * builds a JSON request from the current user id, a type taken from the code's first two
 * characters, and the code itself. It encrypts the request through LogUtil, encodes it, and starts
 * a coroutine. The coroutine decrypts the reply, fills the shared giftObj, adds each nonzero
 * reward to the player's variables and reports a RedeemResult to the stored handler. Only one
 * handler is kept, so a new query replaces the one from the previous call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Callbacks;
using Common;

public class HttpAndroidGiftRoutine : MonoBehaviour
{

	private const string giftServer = "http://gift.example/query?data=";

	private ResultHandler _handler;

   /// <summary>
   /// Maps a two-character code prefix to its ItemCode; any prefix not listed yields ItemCode.NONE.
   /// </summary>
   public ItemCode GetGiftType(string giftType)
   {
      ItemCode result = ItemCode.NONE;
      switch (giftType)
      {
          case VarConsts.GIFT_XS:
              result = ItemCode.Option1;
              break;
          case VarConsts.GIFT_YW:
              result = ItemCode.Option2;
              break;
          case VarConsts.GIFT_XD:
              result = ItemCode.Option3;
              break;
          case VarConsts.GIFT_SD:
              result = ItemCode.Option4;
              break;
          case VarConsts.GIFT_PY:
              result = ItemCode.Option5;
              break;
          case VarConsts.GIFT_MP:
              result = ItemCode.Option6;
              break;
          case VarConsts.GIFT_ZM:
              result = ItemCode.Option7;
              break;
          case VarConsts.GIFT_YL:
              result = ItemCode.Option8;
              break;
          case VarConsts.GIFT_SL:
              result = ItemCode.Option9;
              break;
          case VarConsts.GIFT_HC:
              result = ItemCode.Option10;
              break;
          case VarConsts.GIFT_ZT:
              result = ItemCode.Option11;
              break;
          case VarConsts.GIFT_LH:
              result = ItemCode.Option12;
              break;
      }
      return result;
   }

   /// <summary>
   /// Returns the started WWW, or null when no key is configured. In the null case giftObj has
   /// already been cleared and the handler stored, but no request runs and the handler is never
   /// called.
   /// </summary>
   public WWW SendGiftQueryInfo(string code, ResultHandler handler = null)
   {
      //reset giftObj
      giftObj.Clear();
      _handler = handler;
      string jsonQueryString = GetGiftQueryJsonString(code);

      NELogger.Log("json string to server:" + jsonQueryString);

      // After encryption the bytes are Base64-encoded and then URL-escaped, in that order, because
      // Base64 output can contain '+', '/' and '='. The reply is decoded in the reverse order in
      // _SendGiftQueryInfo.
      byte[] buff = LogUtil.Instance.AESEncrypt(jsonQueryString, System.Security.Cryptography.CipherMode.CBC, true);

      string encodedStr = System.Convert.ToBase64String(buff);

      NELogger.Log("encryption and encoding data to server:" + encodedStr);
      encodedStr = WWW.EscapeURL(encodedStr);
		string key = VarConsts.EUF_KEY;

		if(string.IsNullOrEmpty(key)) return null;

		string query = string.Format(giftServer + "{0}&key=" + key, encodedStr);
		NELogger.Log("send query as:" + query);

		WWW www = new WWW(query);

      StartCoroutine(_SendGiftQueryInfo(www));
      return www;
   }


   /// <summary>
   /// Reused across queries: each SendGiftQueryInfo clears it, and on success the same instance is
   /// filled and passed to the handler.
   /// </summary>
   GiftRewards giftObj = new GiftRewards();

   private string GetGiftQueryJsonString(string code)
   {
      // Substring throws ArgumentOutOfRangeException for codes shorter than two characters. An
      // unknown prefix sends mhtype as the integer value of ItemCode.NONE.
      int type = (int)GetGiftType(code.Substring(0, 2));

      Dictionary<string, object> jsonObj = new Dictionary<string, object>();
      jsonObj.Add("username", Singleton<VarManager>.Instance.GetVar<string>(VarConsts.VAR_NAME_CUR_USER_ZENVALOR_ID));
      jsonObj.Add("mhtype", type);
      jsonObj.Add("gift_key", code);

      string result = JsonFx.Json.JsonWriter.Serialize(jsonObj);

      NELogger.Log("the result json obj is " + result);

      return result;
   }

   IEnumerator _SendGiftQueryInfo(WWW www)
   {
      // Waits for the request to finish before error or text is read.
      yield return www;

      NELogger.Log("gift server response");
      if (www.error == null)
      {
         NELogger.Log(www.text);
         string encodedResult = WWW.UnEscapeURL(www.text);
         byte[] encodedBuff = System.Convert.FromBase64String(encodedResult);

         string responseResult = LogUtil.Instance.AESDecrypt(encodedBuff, System.Security.Cryptography.CipherMode.CBC, true);

         NELogger.TagLog(NELogger.TAG.Socket, "responseResult" + responseResult);

         Dictionary<string, object> response = JsonFx.Json.JsonReader.Deserialize<Dictionary<string, object>>(responseResult);

         // The reply must carry both the return-code key and the data key. Otherwise the handler
         // gets RedeemResult.NONE and nothing is granted.
         if (!(response.ContainsKey(VarConsts.ERROR_RETURN_DATA_RETCODE) && response.ContainsKey(VarConsts.GOT_RETURN_DATA)))
         {
            if (_handler != null)
               _handler(RedeemResult.NONE, null);
            yield break;
         }
         string ret = response[VarConsts.ERROR_RETURN_DATA_RETCODE] as string;
         if (ret == GiftResult.OK)
         {
            Dictionary<string, object> data = response[VarConsts.GOT_RETURN_DATA] as Dictionary<string, object>;


            // A reward key missing from data counts as 0. Example: data {coin: 100} sets coin to
            // 100 and the other four fields to 0.
            giftObj.coin = GiftQueryGetDictionaryValue(data, GiftType.COIN);
            giftObj.diamond = GiftQueryGetDictionaryValue(data, GiftType.DIAMOND);
            giftObj.brick_dash = GiftQueryGetDictionaryValue(data, GiftType.BRICKDASH);
            giftObj.more_score = GiftQueryGetDictionaryValue(data, GiftType.SCORE);
            giftObj.more_energy = GiftQueryGetDictionaryValue(data, GiftType.ENERGY);

            // Rewards are added before the handler runs, so the handler sees player variables that
            // already include them.
            _AddGiftReward();

            if (_handler != null)
               _handler(RedeemResult.OK, giftObj);
         }
         else
         {
            NELogger.Log("give gift query error, result" + ret);
            if (_handler != null)
            {
               RedeemResult result = RedeemResult.NONE;
               // Known failure codes map to their matching results; any other code is reported as
               // INVALID_CODE.
               switch (ret)
               {
                   case GiftResult.RECEIVED:
                       result = RedeemResult.RECEIVED;
                       break;
                   case GiftResult.CHANNEL_EXCLUSIVE:
                       result = RedeemResult.CHANNEL_EXCLUSIVE;
                       break;
                   case GiftResult.INVALID_CODE:
                       result = RedeemResult.INVALID_CODE;
                       break;
                   default:
                       result = RedeemResult.INVALID_CODE;
                       break;
               }
               _handler(result, null);
            }
         }
      }
      else
      {
         // A transport failure reports NETWORK_ERROR and leaves giftObj as it was after the clear.
         NELogger.Log(www.error);
         if (_handler != null)
            _handler(RedeemResult.NETWORK_ERROR, null);
      }
   }

   /// <summary>
   /// The energy reward is added to the more-wait variable; every amount goes through _AddDataVar.
   /// </summary>
   private void _AddGiftReward()
   {
      NELogger.Log("reward gift data");
      _AddDataVar(VarConsts.VAR_NAME_CUR_USER_COINS, giftObj.coin);
      _AddDataVar(VarConsts.VAR_NAME_CUR_USER_DIAMONDS, giftObj.diamond);
      _AddDataVar(VarConsts.VAR_NAME_CUR_USER_MORE_SCORE, giftObj.more_score);
      _AddDataVar(VarConsts.VAR_NAME_CUR_USER_MORE_WAIT, giftObj.more_energy);
      _AddDataVar(VarConsts.VAR_NAME_CUR_USER_BRICKDASH, giftObj.brick_dash);
   }

   private void _AddDataVar(string varName, int num)
   {
      // Zero amounts are skipped, so absent rewards leave the variable untouched; negative amounts
      // are still added.
      if (num == 0) return;
      VarManager.Instance.AddToVar<int>(varName, num);
   }

   private int GiftQueryGetDictionaryValue(Dictionary<string, object> data, string type)
   {
      if (!data.ContainsKey(type))
      {
         return 0;
      }
      // Unboxes directly to int, so a value stored under another numeric type throws
      // InvalidCastException.
      return (int)data[type];
   }
}
