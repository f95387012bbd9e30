// Stand-in for the game server: gacha and shop (gacha top, observation, star-badge, material and event-box
// gacha, item shop, star-badge purchase, expansion dialogs). Each call takes the cost it names from the user's state
// and adds what it hands out; draws pick at random among the master records of their kind (src/Resources/Param).
// The server's own offer (shop products, pay products, gacha buttons, event box contents) is the data below.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;

namespace GameServer
{
	partial class User
	{
		/// <summary>Observation docks in use, by dock number.</summary>
		public readonly Dictionary<int, Observe> Observes = new Dictionary<int, Observe>();
		/// <summary>What is left in each event box, by box ID, then prize ID.</summary>
		public readonly Dictionary<string, Dictionary<string, int>> Boxes = new Dictionary<string, Dictionary<string, int>>();
		/// <summary>Purchases made of each limited shop product.</summary>
		public readonly Dictionary<string, int> Bought = new Dictionary<string, int>();

		public class Observe { public JsonData Girl; public DateTime At; }
	}

	static partial class Api
	{
		static partial void RegisterGacha() => GachaShop.Register();

		/// <summary>The gacha and shop answers, kept apart from the other groups' helpers.</summary>
		static class GachaShop
		{
			static readonly Random random_ = new Random();
			const int OBSERVE_SECONDS = 3600, MATERIAL_GACHA_PRICE = 1000;

			// Shop products: id, name, pay type (Shop.PAY_TYPE; star badges are the item STARBADGE, an item price is in VR badges,
			// the item VRBADGE the arena's rewards give), price, what it gives (Shop.RECEIVE_TYPE, id, count; a
			// lucky bag gives several), tab (1-5; 0 = offered only by shop/get_dialog_item), purchase limit (0 = none).
			class Prod
			{
				public string Id, Name, PayId = "";
				public int Pay, Price, Tab, Limit;
				public (int type, string id, int num)[] Recv;
			}
			static Prod P(string id, string name, int pay, int price, int tab, int limit, params (int, string, int)[] recv) =>
				new Prod { Id = id, Name = name, Pay = pay, PayId = pay <= 1 ? "STARBADGE" : pay == 2 ? "VRBADGE" : "", Price = price, Tab = tab, Limit = limit, Recv = recv };
			static readonly Prod[] products_ = {
				P("SP_OBSERVE", "Rapid Observation", 0, 5, 1, 0, (2, "OBSERVE", 1)),
				P("SP_REPAIR", "Rapid Repair", 0, 5, 1, 0, (2, "REPAIR", 1)),
				P("SP_RECOVER", "Recovery Drink", 0, 5, 1, 0, (2, "RECOVER", 1)),
				P("SP_EXTENSION", "Time Extension", 0, 5, 0, 0, (2, "EXTENSION", 1)),
				P("SP_TICKET", "Gacha Ticket", 4, 3000, 1, 0, (2, "GACHA_TICKET01", 1)),
				P("SP_ALLOY", "Alloy Pack", 4, 500, 2, 0, (3, "MAT_ALLOY01", 5)),
				P("SP_BAG", "Lucky Bag", 0, 30, 3, 1, (0, "TERRA", 1), (0, "VEGA", 1), (2, "GACHA_TICKET01", 2), (6, "CREDIT", 500)),
				P("SP_DOPEN_OBSERVE", "Observatory", 0, 50, 0, 0, (8, "DOPEN_OBSERVE", 1)),
				P("SP_DOPEN_REPAIR", "Repair Dock", 0, 50, 0, 0, (8, "DOPEN_REPAIR", 1)),
				P("SP_DOPEN_HANGAR", "Hangar +5", 0, 10, 0, 0, (8, "DOPEN_HANGAR", 5)),
				P("SP_DOPEN_ARMS", "Armory +5", 0, 10, 0, 0, (8, "DOPEN_ARMS", 5)),
				P("SP_DOPEN_ROBBY", "Star Lobby +5", 0, 10, 0, 0, (8, "DOPEN_ROBBY", 5)),
				P("SP_DOPEN_MATERIAL", "Warehouse +10", 0, 10, 0, 0, (8, "DOPEN_MATERIAL", 10)),
				P("SP_VR_BP_RECOVER", "BP Recovery", 2, 3, 5, 0, (2, "BP_RECOVER", 1)),
				P("SP_VR_TICKET", "Gacha Ticket", 2, 10, 5, 0, (2, "GACHA_TICKET01", 1)),
			};
			// The tabs; the fifth is the arena's exchange, which the VR lobby's exchange button opens by its name.
			static readonly string[] shopTabs_ = { "Items", "Materials", "Lucky Bags", "Specials", "演習" };
			static readonly Dictionary<string, string> holderOf_ = new Dictionary<string, string> {
				{ "DOPEN_OBSERVE", "observe_holder_max" }, { "DOPEN_REPAIR", "repair_holder_max" }, { "DOPEN_HANGAR", "robot_holder_max" },
				{ "DOPEN_ARMS", "arms_holder_max" }, { "DOPEN_ROBBY", "pilot_holder_max" }, { "DOPEN_MATERIAL", "material_holder_max" },
				{ "DOPEN_TEAM", "team_list_max" },
			};

			// Star badge packs sold through the store: enum id, name, store product id, price text, badges.
			static readonly (string id, string name, string google, string price, int count)[] payProducts_ = {
				("SB_PACK01", "5 Star Badges", "starbadge.pack01", "120", 5),
				("SB_PACK02", "60 Star Badges", "starbadge.pack02", "1200", 60),
			};

			// The star-badge gacha: its buttons as GT_Normal.get_valid_id lists them (type GachaTopGG.BUTTON_TYPE, ticket or
			// badge id, price, draws).
			const string GG_GACHA = "GT_GG01";
			static readonly (int type, string id, int price, int times)[] ggButtons_ = {
				(0, "STARBADGE", 5, 1), (0, "STARBADGE", 50, 10), (1, "STARBADGE", 3, 1), (2, "GACHA_TICKET01", 1, 1),
			};

			// The event box: id, event, ticket, and its prizes: id, REWORD type, how many the box holds, effect.
			const string BOX = "BOX_EV101", BOX_EVENT = "EV101", BOX_TICKET = "GACHA_TICKET01";
			static readonly (string id, int type, int count, int effect)[] boxPrizes_ = {
				("TERRA", 0, 1, 1), ("RB_VEGA", 1, 1, 1), ("HGb_01", 6, 2, 0), ("MAT_CIRCUIT01", 3, 4, 0), ("MAT_ALLOY01", 3, 6, 0),
			};

			internal static void Register()
			{
				// A new user starts with what user/create gives, then the holdings of the setting GAME_SERVER_NEW_USER
				// (for tests): a comma-separated list of name=count: credit, star (free badges), a resource (gravity, photon,
				// raremetal, nanomachine), a holder limit (robot_holder_max, ...), item:ID or material:ID (added).
				var create = handlers_["user/create"];
				handlers_["user/create"] = (q, u) => {
					var reply = (JsonData)create(q, u);
					Start(users_[reply["hash"].ToString()], Environment.GetEnvironmentVariable("GAME_SERVER_NEW_USER"));
					return reply;
				};
				// The event banner shows while the event of the box is enabled (DataEVList Enable).
				handlers_["Gt_top/get"] = (q, u) => Obj("observe", "observe_mini.png", "gt_normal", "gacha_mini.png",
					"gt_material", "material_mini.png", "gt_event", Master("DataEVList").Any(r => r[0] == BOX_EVENT && r[6] == "1") ? "event_mini.png" : "NONE");
				handlers_["pilot/get_observe_state"] = (q, u) => u.Observes.Select(o => ObserveState(o.Key, o.Value)).ToArray();
				handlers_["pilot/observe"] = ObserveStart;
				handlers_["pilot/observe_rapid"] = ObserveRapid;
				handlers_["pilot/observe_check"] = (q, u) => Obj("observe_state", ObserveState(I(q, "observe_no"), u.Observes[I(q, "observe_no")])["observe_state"]);
				handlers_["pilot/observe_complete"] = ObserveComplete;
				handlers_["shop/get_dialog_item"] = (q, u) => Obj("item", Product(DialogProduct(S(q, "item")), u));
				handlers_["shop/get_shop_list"] = ShopList;
				// After a purchase the shop refreshes the experience boosts (EXP_UP.ServerRead); this user keeps none.
				handlers_.TryAdd("Exp_boost/check_now_boost", (q, u) => Obj("exp_boost_num", 0, "server_at", Now(), "exp_boost", new JsonData[0]));
				handlers_["shop/buy"] = Buy;
				handlers_["shop/get_pay_list"] = (q, u) => payProducts_.Select(p => Obj("enum_id", p.id, "name", p.name, "icon", "STARBADGE_PAY",
					"tag", 0, "google_id", p.google, "google_mny", p.price, "text", p.name, "count", p.count, "time", "0")).ToArray();
				handlers_["purchaselog/purchase_google"] = (q, u) => {
					u.StarBuy += payProducts_.First(p => p.id == S(q, "item_type")).count;
					return StarJson(u);
				};
				handlers_["Gt_normal/get_valid_id"] = (q, u) => Obj("tab1", Obj("id", GG_GACHA, "name", "Star Badge Gacha", "limit", "",
					"banner", "gacha_big.png", "discount_type", -1, "discount_price", 0,
					"button1", GGButton(0), "button2", GGButton(1), "button3", GGButton(2), "button4", GGButton(3)),
					"tab2", Obj("id", "NONE"), "tab3", Obj("id", "NONE"), "tab4", Obj("id", "NONE"), "server_at", Now());
				handlers_["Gt_normal/lottery"] = GGLottery;
				handlers_["Gt_material/lottery_multi"] = MaterialLottery;
				handlers_["Event_gatcha_box/get_valid_id"] = (q, u) => Obj("tab1", Obj("id", BOX, "name", "Event Box", "limit", "",
					"banner", "event_big.png", "event", BOX_EVENT, "join", 1, "times", Box(u).Values.Sum(), "max_num", boxPrizes_.Sum(p => p.count),
					"ticket", BOX_TICKET, "reset", 1, "url", "NONE", "prize_num", boxPrizes_.Length,
					"prize", boxPrizes_.Select(p => Obj("id", p.id, "effect", p.effect)).ToArray()),
					"tab2", Obj("id", "NONE"), "tab3", Obj("id", "NONE"), "tab4", Obj("id", "NONE"));
				handlers_["Event_gatcha_box/get_prize_list"] = (q, u) => boxPrizes_.Select(p => Obj("enum_id", p.id, "type", p.type,
					"count", Box(u)[p.id], "max", p.count, "lv", 1)).ToArray();
				handlers_["Event_gatcha_box/play"] = BoxPlay;
				handlers_["Event_gatcha_box/reset"] = (q, u) => { u.Boxes.Remove(BOX); return NONE; };
			}

			static void Start(User u, string start)
			{
				foreach (var kv in (start ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries)) {
					var p = kv.Split('=');
					int n = int.Parse(p[1]);
					string k = p[0].Trim();
					if (k == "credit") u.Credit = n;
					else if (k == "star") u.Star = n;
					else if (u.Resources.ContainsKey(k)) u.Resources[k] = n;
					else if (u.HolderMax.ContainsKey(k)) u.HolderMax[k] = n;
					else if (k.StartsWith("item:")) u.Items[k.Substring(5)] = n;
					else if (k.StartsWith("material:")) AddMaterial(u, k.Substring(9), n);
				}
			}

			static string S(JsonData q, string k) => q.ContainsKey(k) && q[k] != null ? q[k].ToString() : "";
			static int I(JsonData q, string k) => int.TryParse(S(q, k), out var n) ? n : 0;
			static string Now() => Time(DateTime.Now);
			static string Time(DateTime t) => t.ToString("yyyy-MM-dd HH:mm:ss");

			/// <summary>The records of a master table file (src/Resources/Param/NAME.tsv), each split into its fields.</summary>
			static List<string[]> Master(string name) => File.ReadAllLines(Path.Combine(Program.SrcDir, "Resources", "Param", name + ".tsv"))
				.Where(l => l.Length > 0 && l[0] != '#' && l[0] != '@').Select(l => l.Split('\t')).ToList();

			static T Pick<T>(IList<T> list) => list[random_.Next(list.Count)];

			static JsonData StarJson(User u) => Obj("distribute", u.Star, "buy", u.StarBuy);
			static JsonData ItemJson(User u, string id) => Obj("type", id, "quantity", u.Items.TryGetValue(id, out var n) ? n : 0);
			static JsonData ResourceJson(User u) => Obj("gravity", u.Resources["gravity"], "photon", u.Resources["photon"],
				"raremetal", u.Resources["raremetal"], "nanomachine", u.Resources["nanomachine"]);

			/// <summary>Takes star badges: type 0 (STAR) takes the given ones first, then the bought ones; type 1 (STAR_BUY) only
			/// bought ones.</summary>
			static void TakeStar(User u, int type, int n)
			{
				int free = type == 0 ? Math.Min(u.Star, n) : 0;
				u.Star -= free;
				u.StarBuy -= n - free;
			}

			static void TakeItem(User u, string id, int n) => u.Items[id] = (u.Items.TryGetValue(id, out var c) ? c : 0) - n;
			static void AddItem(User u, string id, int n) => TakeItem(u, id, -n);

			/// <summary>Adds n of a material; its record (id, type, quantity) as it is now.</summary>
			static JsonData AddMaterial(User u, string type, int n)
			{
				var m = u.Materials.FirstOrDefault(r => r["type"].ToString() == type);
				if (m == null) u.Materials.Add(m = Obj("id", u.NewId(), "type", type, "quantity", 0));
				m["quantity"] = (int)m["quantity"] + n;
				return m;
			}

			static JsonData NewGirl(User u, string type) => Obj("id", u.NewId(), "type", type, "lv", 1, "exp", 0, "fatigue", 0, "dead", 0, "rank", 1);

			static JsonData AddRobot(User u, string type)
			{
				var r = Obj("id", u.NewId(), "type", type, "lv", 1, "exp", 0, "rank", 1,
					"hp", int.Parse(Master("DataRobots").First(x => x[0] == type)[16]), "repair_state", 0);
				u.Robots.Add(r);
				return r;
			}

			static JsonData AddArms(User u, string type)
			{
				var a = Obj("id", u.NewId(), "type", type, "arms_version", 1);
				u.Arms.Add(a);
				return a;
			}

			// ---- observation ----

			static JsonData ObserveState(int no, User.Observe o) => Obj("observe_no", no, "id", (int)o.Girl["id"],
				"observe_state", DateTime.Now >= o.At ? 2 : 1, "server_at", Now(), "observed_at", Time(o.At));

			static object ObserveStart(JsonData q, User u)
			{
				u.Resources["gravity"] -= I(q, "costg");
				u.Resources["raremetal"] -= I(q, "costr");
				u.Resources["nanomachine"] -= I(q, "costn");
				u.Resources["photon"] -= I(q, "costp");
				// A girl of the player's side (DataGirls Force 1), not an evolved form (EvolutionBase NONE: those come by evolution).
				var girl = NewGirl(u, Pick(Master("DataGirls").Where(r => r[32] == "1" && r[54] == "NONE").ToList())[0]);
				int no = I(q, "observe_no");
				u.Observes[no] = new User.Observe { Girl = girl, At = DateTime.Now.AddSeconds(OBSERVE_SECONDS) };
				var reply = ObserveState(no, u.Observes[no]);
				foreach (var kv in u.Resources) reply[kv.Key] = kv.Value;
				return reply;
			}

			static object ObserveRapid(JsonData q, User u)
			{
				u.Observes[I(q, "observe_no")].At = DateTime.Now;
				if (S(q, "use_item") == "1") {
					TakeItem(u, "OBSERVE", 1);
					return Obj("item", ItemJson(u, "OBSERVE"));
				}
				TakeStar(u, 0, DialogProduct("OBSERVE").Price);
				return Obj("star", StarJson(u));
			}

			static object ObserveComplete(JsonData q, User u)
			{
				int no = I(q, "observe_no");
				var girl = u.Observes[no].Girl;
				u.Observes.Remove(no);
				u.Girls.Add(girl);
				return girl;
			}

			// ---- shop ----

			/// <summary>The product shop/get_dialog_item offers for an item: the one that gives it.</summary>
			static Prod DialogProduct(string item) => products_.First(p => p.Recv.Length == 1 && p.Recv[0].id == item);

			static int Left(Prod p, User u) => p.Limit - (u.Bought.TryGetValue(p.Id, out var b) ? b : 0);

			static JsonData Product(Prod p, User u) => Obj("id", p.Id, "name", p.Name, "pay_type", p.Pay, "pay_id", p.PayId,
				"pay_price", p.Price, "count_limit", p.Limit, "count_rem", Left(p, u), "time_limit", "", "text", p.Name,
				"icon", "Atlas/ItemIcon/" + p.Recv.First(r => r.type != 0).id, "disp_count", p.Recv[0].num,
				"receive_num", p.Recv.Length, "receive", p.Recv.Select(r => Obj("type", r.type, "id", r.id, "num", r.num)).ToArray());

			static object ShopList(JsonData q, User u)
			{
				var reply = Obj("server_at", Now());
				for (int t = 1; t <= shopTabs_.Length; t++) {
					var items = products_.Where(p => p.Tab == t).Select(p => Product(p, u)).ToArray();
					reply["tab" + t] = Obj("enable", items.Length > 0 ? 1 : 0, "name", shopTabs_[t - 1], "item_num", items.Length, "item", items);
				}
				return reply;
			}

			static object Buy(JsonData q, User u)
			{
				var p = products_.First(x => x.Id == S(q, "type"));
				JsonData use;
				switch (p.Pay) {
				case 0: case 1: TakeStar(u, p.Pay, p.Price); use = StarJson(u); break;
				case 2: TakeItem(u, p.PayId, p.Price); use = ItemJson(u, p.PayId); break;
				case 3: use = ToJson(new[] { AddMaterial(u, p.PayId, -p.Price) }); break;
				case 4: u.Credit -= p.Price; use = Obj("amount", u.Credit); break;
				default: u.Resources[p.PayId] -= p.Price; use = ResourceJson(u); break;
				}
				if (p.Limit > 0) u.Bought[p.Id] = (u.Bought.TryGetValue(p.Id, out var b) ? b : 0) + 1;
				return Obj("pay_type", p.Pay, "use", use, "receive_num", p.Recv.Length,
					"receive", p.Recv.Select(r => Obj("type", r.type, "id", r.id, "get", Give(u, r.type, r.id, r.num), "add_amount", r.num)).ToArray(),
					"count_rem", Left(p, u));
			}

			/// <summary>Gives num of a shop receive type (Shop.RECEIVE_TYPE); the state Shop.SetServerData_Buy reads back.</summary>
			static JsonData Give(User u, int type, string id, int num)
			{
				switch (type) {
				case 0:
					var girls = Enumerable.Range(0, num).Select(_ => NewGirl(u, id)).ToArray();
					u.Girls.AddRange(girls);
					return ToJson(girls);
				case 1: return ToJson(Enumerable.Range(0, num).Select(_ => AddRobot(u, id)).ToArray());
				case 2: AddItem(u, id, num); return ItemJson(u, id);
				case 3: return AddMaterial(u, id, num);
				case 5: return ToJson(Enumerable.Range(0, num).Select(_ => AddArms(u, id)).ToArray());
				case 6: u.Credit += num; return Obj("amount", u.Credit);
				case 8:
					string key = holderOf_[id];
					u.HolderMax[key] += num;
					return Obj(key, u.HolderMax[key]);
				}
				return new JsonData();
			}

			// ---- star-badge gacha ----

			static JsonData GGButton(int i) => Obj("enable", 1, "type", ggButtons_[i].type, "id", ggButtons_[i].id,
				"price", ggButtons_[i].price, "times", ggButtons_[i].times, "text", "", "bonus_flag", 0);

			static object GGLottery(JsonData q, User u)
			{
				var b = ggButtons_[I(q, "button_num") - 1];
				JsonData item;
				if (b.type == 2) {
					TakeItem(u, b.id, b.price);
					item = ItemJson(u, b.id);
				} else {
					TakeStar(u, b.type, b.price);
					item = StarJson(u);
				}
				// GG of the player's side (DataRobots Force 1) and arms, half and half.
				var robots = Master("DataRobots").Where(r => r[29] == "1").Select(r => r[0]).ToList();
				var arms = Master("DataArms").Select(r => r[0]).ToList();
				var result = Enumerable.Range(0, b.times).Select(_ => random_.Next(2) == 0
					? Obj("reward_type", 1, "reward", AddRobot(u, Pick(robots)))
					: Obj("reward_type", 6, "reward", AddArms(u, Pick(arms)))).ToArray();
				return Obj("type", b.type, "item", item, "times", b.times, "gt_result", result, "result_text", "");
			}

			// ---- material gacha ----

			static object MaterialLottery(JsonData q, User u)
			{
				int times = I(q, "times");
				u.Credit -= MATERIAL_GACHA_PRICE * times;
				var kinds = Master("DataArmsMaterial").Select(r => r[0]).ToList();
				var drawn = Enumerable.Range(0, times).Select(_ => Pick(kinds)).ToList();
				foreach (var m in drawn) AddMaterial(u, m, 1);
				var records = drawn.Distinct().Select(m => u.Materials.First(r => r["type"].ToString() == m)).ToArray();
				return Obj("credit", u.Credit, "material_new", records, "material_type_all", drawn.Select(m => new JsonData(m)).ToArray());
			}

			// ---- event box ----

			static Dictionary<string, int> Box(User u)
			{
				if (!u.Boxes.TryGetValue(BOX, out var box)) u.Boxes[BOX] = box = boxPrizes_.ToDictionary(p => p.id, p => p.count);
				return box;
			}

			static object BoxPlay(JsonData q, User u)
			{
				var box = Box(u);
				int times = Math.Min(I(q, "times"), box.Values.Sum());
				TakeItem(u, BOX_TICKET, times);
				var result = new List<JsonData>();
				for (int i = 0; i < times; i++) {
					var left = box.Where(kv => kv.Value > 0).SelectMany(kv => Enumerable.Repeat(kv.Key, kv.Value)).ToList();
					string id = Pick(left);
					box[id]--;
					int type = boxPrizes_.First(p => p.id == id).type;
					JsonData reward;
					switch (type) {
					case 0:
						var girl = NewGirl(u, id);
						u.Girls.Add(girl);
						reward = ToJson(new[] { girl });
						break;
					case 1: reward = ToJson(new[] { AddRobot(u, id) }); break;
					case 6: reward = ToJson(new[] { AddArms(u, id) }); break;
					case 3: reward = AddMaterial(u, id, 1); break;
					default: AddItem(u, id, 1); reward = ItemJson(u, id); break;
					}
					result.Add(Obj("enum_id", id, "type", type, "reward", reward));
				}
				return Obj("pay_type", "ITEM", "ticket", ItemJson(u, BOX_TICKET), "gt_result", result.ToArray());
			}
		}
	}
}
