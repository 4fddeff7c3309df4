using UnityEngine;

namespace Common
{
	/// <summary>
	/// RalmeTorIos interface method api name
	/// </summary>
	public class MethodNames
	{
		/// <summary>
		/// 报名日志
		/// </summary>
		public const string MethodPostActivationInfo = "PostActivationInfo";
		/// <summary>
		/// 创建角色日志
		/// </summary>
		public const string MethodPostCreateRoleInfo = "PostCreateRoleInfo";
		/// <summary>
		/// 登录日志
		/// </summary>
		public const string MethodPostLoginInfo = "PostLoginInfo";
		/// <summary>
		/// 在线日志(每5分钟上报一次)
		/// </summary>
		public const string MethodPostOnlineInfo = "PostOnlineInfo";
		/// <summary>
		/// 退出日志
		/// </summary>
		public const string MethodPostLogoutInfo = "PostLogoutInfo";
		/// <summary>
		/// 分数日志
		/// </summary>
		public const string MethodPostNewMaxScoreInfo = "PostNewMaxScoreInfo";
		/// <summary>
		/// 任务日志
		/// </summary>
		public const string MethodPostTaskInfo = "PostTaskInfo";
		/// <summary>
		/// 新手指引
		/// </summary>
		public const string MethodPostLevelInfo = "PostLevelInfo";
		/// <summary>
		/// 游戏币变化
		/// </summary>
		public const string MethodPostGoldChangeInfo = "PostGoldChangeInfo";
		/// <summary>
		/// 道具变化日志
		/// </summary>
		public const string MethodPostItemChangeInfo = "PostItemChangeInfo";
		/// <summary>
		/// 点卡消费日志
		/// </summary>
		public const string MethodPostPrepaidInfo = "PostPrepaidInfo";
		/// <summary>
		/// 道具购买日志
		/// </summary>
		public const string MethodPostItemBuyInfo = "PostItemBuyInfo";
		/// <summary>
		/// 元宝消耗
		/// </summary>
		public const string MethodPostYuanbaoUseInfo = "PostYuanbaoUseInfo";
		/// <summary>
		/// 元宝获得
		/// </summary>
		public const string MethodPostYuanbaoGainInfo = "PostYuanbaoGainInfo";
	}
}
