/*
 * String names for analytics log events: activation, role creation, login, online reports every
 * five minutes, logout, max score, task and tutorial level, plus changes in gold, items, prepaid
 * spending, item purchases and yuanbao use or gain.
 */
namespace Common
{
	public class EventNames
	{
		//这是报名用户数据
		public const string Activation = "activation";
		//创建角色日志
		public const string CreateRole = "create_role";
		//登陆日志
		public const string Login = "login";
		//在线日志(每5分钟上报一次)
		public const string Online = "online";
		//退出日志
		public const string Logout = "logout";
		//分数日志
		public const string MaxScore = "max_score";
		//任务日志
		public const string Task = "task";
		//新手指引
		public const string Level = "level";

		//游戏币变化日志
		public const string GoldChange = "gold_change";
		//道具变化日志
		public const string ItemChange = "item_change";
		//点卡消费
		public const string Prepaid = "prepaid";
		//道具购买
		public const string ItemBuy = "item_buy";
		//元宝消耗
		public const string YuanbaoUse = "yuanbao_use";
		//元宝获得
		public const string YuanbaoGain = "yuanbao_gain";
	}
}
