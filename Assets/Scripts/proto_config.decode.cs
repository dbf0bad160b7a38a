/*
 * Decodes a byte buffer into a typed object whose kind is chosen by a name string, so one entry
 * point serves every record and message type listed here. getobj first reads a one-byte presence
 * flag at the cursor. When the flag is false it returns null for names that resolve to a type, or
 * a zero value for the primitive aliases. When the flag is true it switches on the name, builds
 * the object, and fills its fields in a fixed order using getint8/16/32/64, getfloat, getbool,
 * getstring, getlist, or a recursive getobj call. Every reader is handed the same buffer and the
 * same cursor by reference, so the order of reads in each case is the byte layout, and nested
 * records and lists are consumed inline at their position.
 */
using System;

public partial class proto_config
{
    /// <summary>
    /// 获取对象
    /// </summary>
    static object getobj(string DD, byte[] buf, ref int temp)
    {
		// An empty buffer returns null before any byte is read. Only the buffer's total length is
		// checked, not whether temp still points inside it. If temp is at or past the end, the
		// call to BitConverter.ToBoolean throws an argument exception instead of producing null,
		// so callers must keep the cursor in range themselves.
		if (buf.Length < 1)
		{
			// Every case below casts with a null test, so this null is handled the same way as an
			// absent optional object: the field it was meant for simply stays null.
			return null;
		}else{
		// Every value is preceded by one presence byte at the cursor, whether it is a whole
		// record, a request, a response or a single primitive. BitConverter.ToBoolean treats any
		// nonzero byte as true. Example: with buf = {0x01, ...} and temp = 0, hasValue is true and
		// temp becomes 1 on the next line.
		bool hasValue = BitConverter.ToBoolean(buf, temp);
		// sizeof(bool) is 1 in C#, so the cursor always moves exactly one byte past the flag,
		// whether or not a payload follows. The payload of a present value therefore starts at the
		// old temp plus one.
		temp += sizeof(bool);
		// An absent value has no payload bytes at all. Whatever is returned from this branch, temp
		// already points at the byte after the flag, which is where the enclosing object's next
		// field begins.
		if (!hasValue) {
			// Type.GetType with a bare name only finds types it can resolve by that plain name.
			// The short aliases such as "bool" or "int32" are not CLR type names (those are
			// System.Boolean, System.Int32 and so on), so they yield null here. That is what sends
			// absent primitives to the default values below rather than to the null return.
			var type = Type.GetType(DD);
			if (type != null) {
				// When the name resolves to a loaded type, an absent value becomes null. Each
				// caller's ternary then stores that null in the field, for example leaving
				// proto_user_info.set_info null when its flag byte is zero.
				return null;
			}else{
				// Absent primitives come back as boxed zero values of the same types that the
				// present-value cases at the end of this method return. A list or field expecting,
				// say, a long still receives a long. Example: "int64" with a zero flag byte
				// returns (long)0 and consumes one byte.
				switch (DD)
				{
	                case "bool": return false;
	                case "float": return (float)0;
	                case "int8": return (sbyte)0;
	                case "int16": return (short)0;
	                case "int32": return (int)0;
	                case "int64": return (long)0;
	                // An absent string is returned as string.Empty, not null, so string fields and
	                // string list elements decoded through this path are never null.
	                case "string": return string.Empty;
				}	
			}
		}
        // This switch is reached with the cursor on the first payload byte. Each case allocates
        // its target, reads its fields strictly in the listed order, and returns. That order is
        // the contract with whatever produced the buffer: inserting, removing or reordering a read
        // shifts every later field of this object and of every object that contains it.
        switch (DD)
        {
        // The user record is the widest profile layout here. It mixes int64 ids, int32 counters,
        // small int8 and int16 fields and strings, and ends with three lists and an optional
        // proto_set_info.
        case "proto_user_info":
            // Fields are assigned one statement at a time rather than through an initializer.
            // Either style reads in source order, so the sequence of these lines is the byte
            // order.
            var proto_user_info_result = new proto_user_info();
            // timerub is the first payload field, so its bytes begin one byte after the record's
            // presence flag. Example: a flag at offset 0 puts timerub at offset 1.
            proto_user_info_result.timerub = getint64(buf, ref temp);
            proto_user_info_result.user_id = getint64(buf, ref temp);
            proto_user_info_result.my_area_id = getint8(buf, ref temp);
            proto_user_info_result.my_x = getint32(buf, ref temp);
            proto_user_info_result.my_y = getint32(buf, ref temp);
            proto_user_info_result.game_money = getint32(buf, ref temp);
            proto_user_info_result.money = getint32(buf, ref temp);
            proto_user_info_result.user_lv = getint16(buf, ref temp);
            // user_name and user_pic are read back to back. The second getstring starts wherever
            // the first left temp, so the position of every later field depends on the actual
            // string contents, not on a fixed offset.
            proto_user_info_result.user_name = getstring(buf, ref temp);
            proto_user_info_result.user_pic = getstring(buf, ref temp);
            proto_user_info_result.metal = getint32(buf, ref temp);
            proto_user_info_result.particle = getint32(buf, ref temp);
            proto_user_info_result.honor = getint32(buf, ref temp);
            proto_user_info_result.guild_honor = getint32(buf, ref temp);
            proto_user_info_result.metal_max = getint32(buf, ref temp);
            proto_user_info_result.particle_max = getint32(buf, ref temp);
            proto_user_info_result.exp = getint32(buf, ref temp);
            proto_user_info_result.score = getint32(buf, ref temp);
            proto_user_info_result.new_step = getint32(buf, ref temp);
            // new_step_sortid is read as int8 directly after the int32 new_step. Changing either
            // reader's width moves exp_max and everything after it.
            proto_user_info_result.new_step_sortid = getint8(buf, ref temp);
            proto_user_info_result.exp_max = getint32(buf, ref temp);
            proto_user_info_result.system_time = getint32(buf, ref temp);
            proto_user_info_result.now_sp = getint32(buf, ref temp);
            // league_id is an int64 read just before the first list. The list then begins at
            // whatever offset the preceding fixed and string fields have carried temp to.
            proto_user_info_result.league_id = getint64(buf, ref temp);
            // special_task_list is decoded inline in the middle of the record. Every byte getlist
            // consumes for its proto_task_info elements sits between league_id and vip_lv, so
            // vip_lv is read only after the whole list has been consumed.
            proto_user_info_result.special_task_list = getlist<proto_task_info>("proto_task_info", buf, ref temp);
            // vip_lv is int16 here, while now_vip_exp and next_vip_exp that follow are int32. The
            // mixed widths have to match how the buffer was written.
            proto_user_info_result.vip_lv = getint16(buf, ref temp);
            proto_user_info_result.now_vip_exp = getint32(buf, ref temp);
            proto_user_info_result.next_vip_exp = getint32(buf, ref temp);
            proto_user_info_result.free_build_time = getint32(buf, ref temp);
            proto_user_info_result.free_repair_time = getint32(buf, ref temp);
            proto_user_info_result.league_name = getstring(buf, ref temp);
            proto_user_info_result.league_icon = getint32(buf, ref temp);
            proto_user_info_result.reg_time = getint32(buf, ref temp);
            // is_open_interior is an int8 flag-like value read with getint8, not getbool, so it is
            // stored as an sbyte rather than a bool.
            proto_user_info_result.is_open_interior = getint8(buf, ref temp);
            proto_user_info_result.card_ref_time = getint32(buf, ref temp);
            proto_user_info_result.card_time = getint32(buf, ref temp);
            proto_user_info_result.card_game_ref_time = getint32(buf, ref temp);
            proto_user_info_result.card_game_time = getint32(buf, ref temp);
            proto_user_info_result.card_game_money = getint32(buf, ref temp);
            proto_user_info_result.card_game_now_num = getint32(buf, ref temp);
            proto_user_info_result.card_game_max_num = getint32(buf, ref temp);
            // friend_id_list and back_id_list give getlist the alias "int64" together with the
            // generic argument long. getobj's "int64" case produces a boxed long, which matches
            // List<long> element by element.
            proto_user_info_result.friend_id_list = getlist<long>("int64", buf, ref temp);
            proto_user_info_result.back_id_list = getlist<long>("int64", buf, ref temp);
            // fun_list holds proto_fun_info records, each a short int16 and int8 pair. The list is
            // followed by a bool and an int32 before the nested settings object.
            proto_user_info_result.fun_list = getlist<proto_fun_info>("proto_fun_info", buf, ref temp);
            proto_user_info_result.is_frist_pay = getbool(buf, ref temp);
            proto_user_info_result.fire_power = getint32(buf, ref temp);
            // set_info is read last through a recursive getobj call, which reads its own presence
            // byte. When that byte is zero, set_info stays null and the record ends one byte after
            // fire_power.
            var proto_user_info_set_info_result = getobj("proto_set_info", buf, ref temp);
			// getobj returns object, so the result is cast back to the field's type. The explicit
			// null test keeps the cast off the null path; this same pattern is repeated at every
			// nested single-object field below.
			proto_user_info_result.set_info = proto_user_info_set_info_result==null?null:(proto_set_info)proto_user_info_set_info_result;
            // Returning here leaves temp just past the record. A caller that decoded it as a list
            // element or nested field continues from that point.
            return proto_user_info_result;
        // Function-toggle entries appear in proto_user_info.fun_list and in recv_ref_fun_list.
        case "proto_fun_info":
            // Object initializers assign members in textual order, so the lines inside the braces
            // are the read order. Example: a flag at offset 40 means fun_id starts at offset 41,
            // and state follows fun_id's bytes.
            var proto_fun_info_result = new proto_fun_info
            {
                fun_id = getint16(buf, ref temp), 
                state = getint8(buf, ref temp), 
            };
            // No nested objects or lists, so the size of this record is fixed apart from its
            // leading flag.
            return proto_fun_info_result;
        case "proto_ref_user_info":
            // A pair of consecutive strings. The second read starts where the first ended, so an
            // empty key still consumes whatever getstring needs to mark an empty string before
            // value begins.
            var proto_ref_user_info_result = new proto_ref_user_info
            {
                key = getstring(buf, ref temp), 
                value = getstring(buf, ref temp), 
            };
            return proto_ref_user_info_result;
        case "proto_up_mat_info":
            // Two int32 fields with no flags between them. Only the object as a whole carries a
            // presence byte, which proto_goods_info reads when it decodes its up_mat_info.
            var proto_up_mat_info_result = new proto_up_mat_info
            {
                goods_id = getint32(buf, ref temp), 
                need_num = getint32(buf, ref temp), 
            };
            return proto_up_mat_info_result;
        case "proto_planet_price":
            // reward_list is the last field, so this record ends wherever its goods elements end.
            // A proto_planet_price inside proto_goods_info.planet_price_list therefore places
            // goods records inside a goods record.
            var proto_planet_price_result = new proto_planet_price
            {
                planet_id = getint32(buf, ref temp), 
                game_money = getint32(buf, ref temp), 
                reward_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
            };
            return proto_planet_price_result;
        case "proto_goods_info":
            // Goods records are reused by many messages. goods_list refers back to
            // proto_goods_info itself, so decoding can recurse through this same case as deeply as
            // the data nests; nothing here limits the depth.
            var proto_goods_info_result = new proto_goods_info();
            // user_bag_id is an int64 and leads the record. A goods entry decoded as a list
            // element starts its int64 one byte after its own flag.
            proto_goods_info_result.user_bag_id = getint64(buf, ref temp);
            proto_goods_info_result.goods_id = getint16(buf, ref temp);
            // goods_sort_id is read as int8 here. proto_drop_goods_info reads a field of the same
            // name as int16, so the two layouts are not interchangeable.
            proto_goods_info_result.goods_sort_id = getint8(buf, ref temp);
            proto_goods_info_result.num = getint32(buf, ref temp);
            proto_goods_info_result.sell_price = getint32(buf, ref temp);
            proto_goods_info_result.equip_type_id = getint8(buf, ref temp);
            proto_goods_info_result.rank = getint8(buf, ref temp);
            proto_goods_info_result.skill_id = getint16(buf, ref temp);
            proto_goods_info_result.lv = getint32(buf, ref temp);
            // tip is the first string in the goods record. The offset of sort_id and every later
            // field depends on this string's content.
            proto_goods_info_result.tip = getstring(buf, ref temp);
            proto_goods_info_result.sort_id = getint8(buf, ref temp);
            // is_use is a real bool field read with getbool, unlike several other flag-like fields
            // in this file that are read as int8.
            proto_goods_info_result.is_use = getbool(buf, ref temp);
            // goods_list sits in the middle of the record. Its elements are full proto_goods_info
            // records, and each one runs this entire case, including its own goods_list, before
            // exp is read here.
            proto_goods_info_result.goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp);
            proto_goods_info_result.exp = getint32(buf, ref temp);
            proto_goods_info_result.loss_time = getint32(buf, ref temp);
            proto_goods_info_result.log_type = getint8(buf, ref temp);
            proto_goods_info_result.perceive = getint32(buf, ref temp);
            proto_goods_info_result.captain = getint32(buf, ref temp);
            proto_goods_info_result.control = getint32(buf, ref temp);
            proto_goods_info_result.rig_type_id = getint8(buf, ref temp);
            // passive_skill_list precedes big_pic, so every proto_baptize_info element is consumed
            // before the string begins.
            proto_goods_info_result.passive_skill_list = getlist<proto_baptize_info>("proto_baptize_info", buf, ref temp);
            proto_goods_info_result.big_pic = getstring(buf, ref temp);
            proto_goods_info_result.rig_lv = getint8(buf, ref temp);
            proto_goods_info_result.rig_rank = getint8(buf, ref temp);
            proto_goods_info_result.position = getint16(buf, ref temp);
            // up_mat_info sits between position and up_game_money. Its presence byte is always
            // there, and when it is zero the two int32 payload fields are simply missing, so
            // up_game_money starts one byte after position.
            var up_mat_info_result = getobj("proto_up_mat_info", buf, ref temp);
			// An absent material requirement leaves up_mat_info null. Readers of goods records
			// must expect null here rather than a zero-filled object.
			proto_goods_info_result.up_mat_info = up_mat_info_result==null?null:(proto_up_mat_info)up_mat_info_result;
            proto_goods_info_result.up_game_money = getint32(buf, ref temp);
            proto_goods_info_result.last_time = getint32(buf, ref temp);
            proto_goods_info_result.need_game_money = getint32(buf, ref temp);
            proto_goods_info_result.ref_time = getint32(buf, ref temp);
            proto_goods_info_result.need_lv = getint16(buf, ref temp);
            // planet_price_list holds proto_planet_price records, which carry their own goods
            // lists. A goods record can therefore contain goods records two levels down through
            // this field as well as through goods_list.
            proto_goods_info_result.planet_price_list = getlist<proto_planet_price>("proto_planet_price", buf, ref temp);
            // id, rank_min and rank_max are the three closing int32 fields. They are read only
            // after the preceding list has been fully consumed.
            proto_goods_info_result.id = getint32(buf, ref temp);
            proto_goods_info_result.rank_min = getint32(buf, ref temp);
            proto_goods_info_result.rank_max = getint32(buf, ref temp);
            // Returning here means the whole recursive structure under this goods entry has been
            // read and temp sits just past it.
            return proto_goods_info_result;
        case "proto_eff_info":
            // A float followed by two strings. eff_num is read with getfloat, so its stored type
            // is float even where the value is a whole number.
            var proto_eff_info_result = new proto_eff_info
            {
                eff_num = getfloat(buf, ref temp), 
                eff_name = getstring(buf, ref temp), 
                eff_pic = getstring(buf, ref temp), 
            };
            return proto_eff_info_result;
        case "proto_shop_info":
            // The shop entry opens with an optional nested goods record. Its first payload byte is
            // therefore the goods record's own presence flag, read by the getobj call below.
            var proto_shop_info_result = new proto_shop_info();
            // A present goods_info consumes its entire goods layout, including nested lists,
            // before num is read. An absent one costs exactly its one flag byte.
            var proto_shop_info_goods_info_result = getobj("proto_goods_info", buf, ref temp);
			proto_shop_info_result.goods_info = proto_shop_info_goods_info_result==null?null:(proto_goods_info)proto_shop_info_goods_info_result;
            proto_shop_info_result.num = getint32(buf, ref temp);
            proto_shop_info_result.id = getint32(buf, ref temp);
            proto_shop_info_result.isbuy = getbool(buf, ref temp);
            proto_shop_info_result.position = getint16(buf, ref temp);
            proto_shop_info_result.price_goods_sort = getint8(buf, ref temp);
            proto_shop_info_result.price = getint32(buf, ref temp);
            // rebate is a float and discount that follows is an int16. Both are read as declared,
            // one directly after the other.
            proto_shop_info_result.rebate = getfloat(buf, ref temp);
            proto_shop_info_result.discount = getint16(buf, ref temp);
            proto_shop_info_result.rank = getint8(buf, ref temp);
            proto_shop_info_result.timer_num = getint32(buf, ref temp);
            proto_shop_info_result.need_rmb = getint32(buf, ref temp);
            proto_shop_info_result.pay_game_id = getint32(buf, ref temp);
            proto_shop_info_result.get_money = getint32(buf, ref temp);
            proto_shop_info_result.ext_money = getint32(buf, ref temp);
            // is_first and day_num close the shop layout. They are the same trailing fields
            // proto_pay_info has before its extra tail.
            proto_shop_info_result.is_first = getbool(buf, ref temp);
            proto_shop_info_result.day_num = getint16(buf, ref temp);
            return proto_shop_info_result;
        case "proto_pay_info":
            // This layout shares its leading goods_info and several field names with
            // proto_shop_info but is not the same. After goods_info it goes straight to isbuy,
            // with no num, id, price or rebate, and it adds loss_day_num and is_receive at the
            // end.
            var proto_pay_info_result = new proto_pay_info();
            // The nested goods record is again the first payload item. Its presence flag
            // immediately follows this record's own flag.
            var proto_pay_info_goods_info_result = getobj("proto_goods_info", buf, ref temp);
			proto_pay_info_result.goods_info = proto_pay_info_goods_info_result==null?null:(proto_goods_info)proto_pay_info_goods_info_result;
            proto_pay_info_result.isbuy = getbool(buf, ref temp);
            proto_pay_info_result.position = getint16(buf, ref temp);
            proto_pay_info_result.need_rmb = getint32(buf, ref temp);
            proto_pay_info_result.pay_game_id = getint32(buf, ref temp);
            proto_pay_info_result.get_money = getint32(buf, ref temp);
            proto_pay_info_result.ext_money = getint32(buf, ref temp);
            proto_pay_info_result.is_first = getbool(buf, ref temp);
            proto_pay_info_result.day_num = getint16(buf, ref temp);
            // loss_day_num is int32 while the day_num before it is int16. The widths must stay as
            // written for is_receive to land on the right byte.
            proto_pay_info_result.loss_day_num = getint32(buf, ref temp);
            proto_pay_info_result.is_receive = getbool(buf, ref temp);
            return proto_pay_info_result;
        case "proto_activity_day_info":
            // A daily-reward entry: an optional goods record, then an int8 day counter and a bool.
            // Example: with goods absent, the bytes are the record flag, a zero goods flag, then
            // day_num, then is_receive.
            var proto_activity_day_info_result = new proto_activity_day_info();
            // goods_info decoded first means day_num's offset depends on whether the goods record
            // is present and how large it is.
            var proto_activity_day_info_goods_info_result = getobj("proto_goods_info", buf, ref temp);
			proto_activity_day_info_result.goods_info = proto_activity_day_info_goods_info_result==null?null:(proto_goods_info)proto_activity_day_info_goods_info_result;
            proto_activity_day_info_result.day_num = getint8(buf, ref temp);
            proto_activity_day_info_result.is_receive = getbool(buf, ref temp);
            return proto_activity_day_info_result;
        case "proto_button_info":
            // Three fixed-width numbers, main_id and id as int16 and num as int32, so this
            // record's payload has a constant size.
            var proto_button_info_result = new proto_button_info
            {
                main_id = getint16(buf, ref temp), 
                id = getint16(buf, ref temp), 
                num = getint32(buf, ref temp), 
            };
            return proto_button_info_result;
        case "proto_active_remind_type_info":
            // goods_list sits between end_time and name. The name string and everything after it
            // begin only after every goods element has been consumed.
            var proto_active_remind_type_info_result = new proto_active_remind_type_info
            {
                type = getint32(buf, ref temp), 
                begin_time = getint32(buf, ref temp), 
                end_time = getint32(buf, ref temp), 
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
                name = getstring(buf, ref temp), 
                pic = getstring(buf, ref temp), 
                fun_id = getint16(buf, ref temp), 
                x = getint32(buf, ref temp), 
                y = getint32(buf, ref temp), 
                limit_lv = getint32(buf, ref temp), 
            };
            return proto_active_remind_type_info_result;
        case "proto_task_info":
            // Task records are embedded in proto_user_info.special_task_list and in several
            // task-list messages. The bools is_finish and is_accept are adjacent and read one
            // after the other.
            var proto_task_info_result = new proto_task_info
            {
                tool_id = getint32(buf, ref temp), 
                now_num = getint32(buf, ref temp), 
                need_num = getint32(buf, ref temp), 
                is_finish = getbool(buf, ref temp), 
                is_accept = getbool(buf, ref temp), 
                task_id = getint32(buf, ref temp), 
                task_sort_id = getint16(buf, ref temp), 
                task_type_id = getint8(buf, ref temp), 
                rank = getint8(buf, ref temp), 
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
                is_receive = getbool(buf, ref temp), 
                active_num = getint32(buf, ref temp), 
                last_time = getint32(buf, ref temp), 
            };
            return proto_task_info_result;
        case "proto_chat_battle_info":
            // A small summary used twice inside proto_chat_info. guild_icon is read as int32 here,
            // while other records read their guild icon ids as int16 or int8.
            var proto_chat_battle_info_result = new proto_chat_battle_info
            {
                guild_name = getstring(buf, ref temp), 
                guild_icon = getint32(buf, ref temp), 
                user_name = getstring(buf, ref temp), 
            };
            return proto_chat_battle_info_result;
        case "proto_chat_info":
            // Chat entries end with two optional battle summaries, each behind its own presence
            // byte. With both absent, the entry ends in two false flag bytes after battle_id.
            var proto_chat_info_result = new proto_chat_info();
            proto_chat_info_result.chat_type = getint8(buf, ref temp);
            proto_chat_info_result.time = getint32(buf, ref temp);
            proto_chat_info_result.language_title = getint32(buf, ref temp);
            proto_chat_info_result.language_content = getint32(buf, ref temp);
            proto_chat_info_result.content = getstring(buf, ref temp);
            proto_chat_info_result.pic = getstring(buf, ref temp);
            proto_chat_info_result.chat_sort = getint8(buf, ref temp);
            // mission_id is an int64 placed between chat_sort and target_name. It is read whatever
            // the chat_type is, since no field here is conditional on another.
            proto_chat_info_result.mission_id = getint64(buf, ref temp);
            proto_chat_info_result.target_name = getstring(buf, ref temp);
            proto_chat_info_result.camps = getint8(buf, ref temp);
            // parameter_list is a list of plain strings requested with the "string" alias. Each
            // element is boxed by getobj's "string" case, or becomes string.Empty if its own flag
            // is false.
            proto_chat_info_result.parameter_list = getlist<string>("string", buf, ref temp);
            proto_chat_info_result.map_area_id = getint8(buf, ref temp);
            proto_chat_info_result.user_id = getint64(buf, ref temp);
            proto_chat_info_result.user_name = getstring(buf, ref temp);
            proto_chat_info_result.guild_name = getstring(buf, ref temp);
            proto_chat_info_result.lv = getint16(buf, ref temp);
            proto_chat_info_result.vip_lv = getint16(buf, ref temp);
            proto_chat_info_result.notice_id = getint32(buf, ref temp);
            proto_chat_info_result.battle_id = getint64(buf, ref temp);
            // The first battle summary is read fully, including its two strings, before the
            // presence flag of the second one is looked at.
            var my_battle_info_result = getobj("proto_chat_battle_info", buf, ref temp);
			proto_chat_info_result.my_battle_info = my_battle_info_result==null?null:(proto_chat_battle_info)my_battle_info_result;
            // he_battle_info repeats the same decode as my_battle_info. The two are distinguished
            // only by their position in the buffer.
            var he_battle_info_result = getobj("proto_chat_battle_info", buf, ref temp);
			proto_chat_info_result.he_battle_info = he_battle_info_result==null?null:(proto_chat_battle_info)he_battle_info_result;
            // With every field read, temp sits after the second summary, ready for the next list
            // element when this entry belongs to a chat list.
            return proto_chat_info_result;
        case "proto_planet_info":
            // eff_list sits between need_game_money and trading_pro, so the two int16 trade fields
            // follow the last effect record. The owner fields at the end are a string, int64,
            // int32, string, int64, string sequence.
            var proto_planet_info_result = new proto_planet_info
            {
                id = getint32(buf, ref temp), 
                lv = getint32(buf, ref temp), 
                next_lv = getint32(buf, ref temp), 
                x = getint32(buf, ref temp), 
                y = getint32(buf, ref temp), 
                time = getint32(buf, ref temp), 
                need_par = getint32(buf, ref temp), 
                need_game_money = getint32(buf, ref temp), 
                eff_list = getlist<proto_eff_info>("proto_eff_info", buf, ref temp), 
                trading_pro = getint16(buf, ref temp), 
                next_trading_pro = getint16(buf, ref temp), 
                next_time = getint32(buf, ref temp), 
                is_no_pass = getbool(buf, ref temp), 
                user_guild_name = getstring(buf, ref temp), 
                user_guild_id = getint64(buf, ref temp), 
                user_guild_icon_id = getint32(buf, ref temp), 
                user_name = getstring(buf, ref temp), 
                user_id = getint64(buf, ref temp), 
                user_pic = getstring(buf, ref temp), 
            };
            return proto_planet_info_result;
        case "proto_guild_member_info":
            // A flat member record with no nested data. The post is read as int16 and lv as int32,
            // which is how member lists in guild messages are laid out.
            var proto_guild_member_info_result = new proto_guild_member_info
            {
                user_id = getint64(buf, ref temp), 
                name = getstring(buf, ref temp), 
                post = getint16(buf, ref temp), 
                lv = getint32(buf, ref temp), 
                guild_honor = getint32(buf, ref temp), 
                login_time = getint32(buf, ref temp), 
                is_online = getbool(buf, ref temp), 
                battle_num = getint32(buf, ref temp), 
            };
            return proto_guild_member_info_result;
        case "proto_user_guild_info":
            // Three lists appear back to back in the middle: guild_eff_list, member_list and
            // log_list. Each is consumed in full before the next begins, so a miscounted element
            // in any of them misaligns now_num and everything after it.
            var proto_user_guild_info_result = new proto_user_guild_info
            {
                id = getint64(buf, ref temp), 
                name = getstring(buf, ref temp), 
                lv = getint32(buf, ref temp), 
                info = getstring(buf, ref temp), 
                icon_id = getint16(buf, ref temp), 
                limit_lv = getint32(buf, ref temp), 
                condition = getint8(buf, ref temp), 
                planet_num = getint16(buf, ref temp), 
                star_num = getint16(buf, ref temp), 
                now_league_money = getint32(buf, ref temp), 
                max_league_money = getint32(buf, ref temp), 
                need_active = getint32(buf, ref temp), 
                now_active = getint32(buf, ref temp), 
                guild_eff_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
                member_list = getlist<proto_guild_member_info>("proto_guild_member_info", buf, ref temp), 
                log_list = getlist<proto_guild_log_info>("proto_guild_log_info", buf, ref temp), 
                now_num = getint16(buf, ref temp), 
                max_num = getint16(buf, ref temp), 
                now_post = getint8(buf, ref temp), 
                rank = getint32(buf, ref temp), 
                next_max_league_money = getint32(buf, ref temp), 
                next_max_num = getint16(buf, ref temp), 
                give_game_to_league_honor = getint16(buf, ref temp), 
                donate_num = getint32(buf, ref temp), 
                donate_num_max = getint32(buf, ref temp), 
                is_doing = getbool(buf, ref temp), 
            };
            return proto_user_guild_info_result;
        case "proto_guild_app_info":
            // Four fields in a fixed order: string, int32, int64, int32. Because name comes first,
            // the numeric fields start after the string's bytes.
            var proto_guild_app_info_result = new proto_guild_app_info
            {
                name = getstring(buf, ref temp), 
                lv = getint32(buf, ref temp), 
                id = getint64(buf, ref temp), 
                power = getint32(buf, ref temp), 
            };
            return proto_guild_app_info_result;
        case "proto_city_pic_info":
            // The pic string comes first, then the int32 id and the int8 state.
            var proto_city_pic_info_result = new proto_city_pic_info
            {
                pic = getstring(buf, ref temp), 
                id = getint32(buf, ref temp), 
                state = getint8(buf, ref temp), 
            };
            return proto_city_pic_info_result;
        case "proto_task_active_info":
            // need_active and is_get come before the goods list, so the list closes the record.
            var proto_task_active_info_result = new proto_task_active_info
            {
                need_active = getint32(buf, ref temp), 
                is_get = getbool(buf, ref temp), 
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
            };
            return proto_task_active_info_result;
        case "proto_report_rig_info":
            // A per-rig report line: two strings frame the numeric block, and atk_rate is the only
            // float, read last.
            var proto_report_rig_info_result = new proto_report_rig_info
            {
                rig_pic = getstring(buf, ref temp), 
                hit_num = getint32(buf, ref temp), 
                power = getint32(buf, ref temp), 
                rig_lv = getint32(buf, ref temp), 
                rig_rank = getint32(buf, ref temp), 
                rig_name = getstring(buf, ref temp), 
                fire = getint32(buf, ref temp), 
                atk_harm = getint32(buf, ref temp), 
                def_harm = getint32(buf, ref temp), 
                atk_rate = getfloat(buf, ref temp), 
            };
            return proto_report_rig_info_result;
        case "proto_report_info":
            // Battle reports carry six lists: hit_list, loss_list, goods_list and harm_list at the
            // front, drop_list in the middle and guild_list later. Every list is consumed at its
            // position, so the scalar fields between them depend on all earlier list contents.
            var proto_report_info_result = new proto_report_info
            {
                hit_list = getlist<proto_report_rig_info>("proto_report_rig_info", buf, ref temp), 
                loss_list = getlist<proto_report_rig_info>("proto_report_rig_info", buf, ref temp), 
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
                harm_list = getlist<proto_report_rig_info>("proto_report_rig_info", buf, ref temp), 
                metal = getint32(buf, ref temp), 
                particle = getint32(buf, ref temp), 
                game_money = getint32(buf, ref temp), 
                honor = getint32(buf, ref temp), 
                is_win = getbool(buf, ref temp), 
                battle_type = getint8(buf, ref temp), 
                drop_list = getlist<proto_drop_info>("proto_drop_info", buf, ref temp), 
                battle_id = getint64(buf, ref temp), 
                win_guild_id = getint64(buf, ref temp), 
                time = getint32(buf, ref temp), 
                guild_list = getlist<proto_guild_report_rig_info>("proto_guild_report_rig_info", buf, ref temp), 
                sort = getint16(buf, ref temp), 
                kill_rig_num = getint32(buf, ref temp), 
                tkill_rig_num = getint32(buf, ref temp), 
                num = getint32(buf, ref temp), 
                tnum = getint32(buf, ref temp), 
                win_camps = getint64(buf, ref temp), 
                guild_icon_id = getint16(buf, ref temp), 
                name = getstring(buf, ref temp), 
                tname = getstring(buf, ref temp), 
                tguild_icon_id = getint16(buf, ref temp), 
                guild_name = getstring(buf, ref temp), 
                tguild_name = getstring(buf, ref temp), 
                camps = getint64(buf, ref temp), 
                tuser_name = getstring(buf, ref temp), 
                tuser_id = getint64(buf, ref temp), 
                map_sort = getint16(buf, ref temp), 
                mapid = getint64(buf, ref temp), 
                mapx = getint32(buf, ref temp), 
                mapy = getint32(buf, ref temp), 
                isvideo = getbool(buf, ref temp), 
                lv = getint32(buf, ref temp), 
                tlv = getint32(buf, ref temp), 
            };
            return proto_report_info_result;
        case "proto_guild_report_rig_info":
            // A guild-level summary inside proto_report_info.guild_list, with the name string
            // followed by an int16 icon id and an int64 guild id.
            var proto_guild_report_rig_info_result = new proto_guild_report_rig_info
            {
                rig_num = getint32(buf, ref temp), 
                kill_rig_num = getint32(buf, ref temp), 
                loss_rig_num = getint32(buf, ref temp), 
                name = getstring(buf, ref temp), 
                guild_icon_id = getint16(buf, ref temp), 
                guild_id = getint64(buf, ref temp), 
            };
            return proto_guild_report_rig_info_result;
        case "proto_drop_info":
            // Each drop entry holds its own item_list, so proto_report_info.drop_list nests two
            // levels of lists.
            var proto_drop_info_result = new proto_drop_info
            {
                user_id = getint64(buf, ref temp), 
                item_list = getlist<proto_drop_goods_info>("proto_drop_goods_info", buf, ref temp), 
            };
            return proto_drop_info_result;
        case "proto_drop_goods_info":
            // goods_sort_id is int16 here, unlike the int8 field of the same name in
            // proto_goods_info. Drop items must be decoded with this case, not the goods one.
            var proto_drop_goods_info_result = new proto_drop_goods_info
            {
                goods_id = getint32(buf, ref temp), 
                goods_sort_id = getint16(buf, ref temp), 
                num = getint32(buf, ref temp), 
            };
            return proto_drop_goods_info_result;
        case "proto_battle_fire_info":
            // Weapon entries mix ints, one bool, one float (fire_speed) and six strings. The
            // strings are interleaved with numbers, so the offsets after skill_pic vary with
            // string content.
            var proto_battle_fire_info_result = new proto_battle_fire_info
            {
                now_hp = getint32(buf, ref temp), 
                max_hp = getint32(buf, ref temp), 
                position = getint32(buf, ref temp), 
                x = getint32(buf, ref temp), 
                y = getint32(buf, ref temp), 
                z = getint32(buf, ref temp), 
                is_fire = getbool(buf, ref temp), 
                skill_id = getint32(buf, ref temp), 
                skill_pic = getstring(buf, ref temp), 
                skill_num = getint32(buf, ref temp), 
                cool_time = getint32(buf, ref temp), 
                now_cool_time = getint32(buf, ref temp), 
                effect_name = getstring(buf, ref temp), 
                fire_num = getint32(buf, ref temp), 
                fire_speed = getfloat(buf, ref temp), 
                fire_time = getint32(buf, ref temp), 
                weapon_type = getint32(buf, ref temp), 
                bomb_effect = getstring(buf, ref temp), 
                sound_effect = getstring(buf, ref temp), 
                bomb_sound = getstring(buf, ref temp), 
                hold_time = getint32(buf, ref temp), 
                hold_sound = getstring(buf, ref temp), 
            };
            return proto_battle_fire_info_result;
        case "proto_battle_army_info":
            // Army units embed fire_list after their coordinates, so each unit's later fields
            // (rig_id onward) follow all of its weapon entries. speed, rotation_speed, fly_px and
            // fly_py are the float fields.
            var proto_battle_army_info_result = new proto_battle_army_info
            {
                id = getint32(buf, ref temp), 
                is_hero = getbool(buf, ref temp), 
                camps = getint64(buf, ref temp), 
                x = getint32(buf, ref temp), 
                y = getint32(buf, ref temp), 
                z = getint32(buf, ref temp), 
                fire_list = getlist<proto_battle_fire_info>("proto_battle_fire_info", buf, ref temp), 
                rig_id = getint32(buf, ref temp), 
                rig_pic = getstring(buf, ref temp), 
                rig_lv = getint16(buf, ref temp), 
                rig_rank = getint8(buf, ref temp), 
                now_hp = getint32(buf, ref temp), 
                max_hp = getint32(buf, ref temp), 
                user_id = getint64(buf, ref temp), 
                speed = getfloat(buf, ref temp), 
                rotation_speed = getfloat(buf, ref temp), 
                atk_range = getint32(buf, ref temp), 
                rig_type_id = getint8(buf, ref temp), 
                main_id = getint32(buf, ref temp), 
                call_team_id = getint32(buf, ref temp), 
                partner_pic = getstring(buf, ref temp), 
                partner_name = getstring(buf, ref temp), 
                atk_round = getint32(buf, ref temp), 
                rig_name = getstring(buf, ref temp), 
                is_mian_rig = getbool(buf, ref temp), 
                hero_rank = getint16(buf, ref temp), 
                army_id = getint32(buf, ref temp), 
                last_delete_time = getint32(buf, ref temp), 
                fly_px = getfloat(buf, ref temp), 
                fly_py = getfloat(buf, ref temp), 
                is_copy = getbool(buf, ref temp), 
                is_reinforcements = getbool(buf, ref temp), 
                is_auto = getbool(buf, ref temp), 
            };
            return proto_battle_army_info_result;
        case "proto_battle_rule_info":
            // A rule id with a free-form string; the string closes the record.
            var proto_battle_rule_info_result = new proto_battle_rule_info
            {
                rule_id = getint32(buf, ref temp), 
                tool = getstring(buf, ref temp), 
            };
            return proto_battle_rule_info_result;
        case "proto_battle_camps_info":
            // user_list uses the "int64" alias, so it decodes as List<long> in the same way as the
            // friend id lists.
            var proto_battle_camps_info_result = new proto_battle_camps_info
            {
                camps = getint64(buf, ref temp), 
                user_list = getlist<long>("int64", buf, ref temp), 
            };
            return proto_battle_camps_info_result;
        case "proto_battle_info":
            // army_list contains army units that each contain fire_list, so one battle snapshot
            // holds three nested record levels before battle_type is read.
            var proto_battle_info_result = new proto_battle_info
            {
                battle_id = getint64(buf, ref temp), 
                army_list = getlist<proto_battle_army_info>("proto_battle_army_info", buf, ref temp), 
                battle_type = getint8(buf, ref temp), 
                width = getint32(buf, ref temp), 
                height = getint32(buf, ref temp), 
                map_pic = getstring(buf, ref temp), 
                end_time = getint32(buf, ref temp), 
                begin_time = getint32(buf, ref temp), 
                now_round = getint32(buf, ref temp), 
                max_round = getint32(buf, ref temp), 
                is_index = getbool(buf, ref temp), 
                rule_list = getlist<proto_battle_rule_info>("proto_battle_rule_info", buf, ref temp), 
                camps_list = getlist<proto_battle_camps_info>("proto_battle_camps_info", buf, ref temp), 
            };
            return proto_battle_info_result;
        case "proto_battle_action_info":
            // target_list refers back to proto_battle_action_info, so an action can carry nested
            // actions; each nested one runs this same case before the outer one returns.
            var proto_battle_action_info_result = new proto_battle_action_info
            {
                action_type = getint8(buf, ref temp), 
                target_position = getint8(buf, ref temp), 
                target_id = getint32(buf, ref temp), 
                skill_target_id = getint32(buf, ref temp), 
                hit_hp = getint32(buf, ref temp), 
                is_kill = getbool(buf, ref temp), 
                is_need_miss = getbool(buf, ref temp), 
                is_be_hit = getbool(buf, ref temp), 
                send_id = getint32(buf, ref temp), 
                weapon_type = getint8(buf, ref temp), 
                hit_num = getint16(buf, ref temp), 
                skill_id = getint16(buf, ref temp), 
                is_team = getbool(buf, ref temp), 
                move_x = getint32(buf, ref temp), 
                move_y = getint32(buf, ref temp), 
                move_status = getint8(buf, ref temp), 
                send_position = getint8(buf, ref temp), 
                atk_round = getint16(buf, ref temp), 
                time = getint32(buf, ref temp), 
                scope = getint32(buf, ref temp), 
                target_list = getlist<proto_battle_action_info>("proto_battle_action_info", buf, ref temp), 
            };
            return proto_battle_action_info_result;
        case "proto_battle_goods_info":
            // Two int32 coordinates and nothing else.
            var proto_battle_goods_info_result = new proto_battle_goods_info
            {
                x = getint32(buf, ref temp), 
                y = getint32(buf, ref temp), 
            };
            return proto_battle_goods_info_result;
        case "proto_battle_formation_info":
            // An int32 id and an int8 formation id.
            var proto_battle_formation_info_result = new proto_battle_formation_info
            {
                id = getint32(buf, ref temp), 
                formation_id = getint8(buf, ref temp), 
            };
            return proto_battle_formation_info_result;
        case "proto_build_info":
            // Building records are read statement by statement. The six float effect values
            // (eff_num1 through eff_num_max2) sit between now_res_num and store_num.
            var proto_build_info_result = new proto_build_info();
            proto_build_info_result.rig_id = getint32(buf, ref temp);
            proto_build_info_result.lv = getint32(buf, ref temp);
            proto_build_info_result.build_id = getint16(buf, ref temp);
            proto_build_info_result.build_sort_id = getint16(buf, ref temp);
            proto_build_info_result.id = getint64(buf, ref temp);
            proto_build_info_result.now_res_num = getint32(buf, ref temp);
            // eff_num1, eff_num2, their next-level and max counterparts are all floats read in
            // pairs. Their order defines which value lands in which field.
            proto_build_info_result.eff_num1 = getfloat(buf, ref temp);
            proto_build_info_result.eff_num2 = getfloat(buf, ref temp);
            proto_build_info_result.eff_next_num1 = getfloat(buf, ref temp);
            proto_build_info_result.eff_next_num2 = getfloat(buf, ref temp);
            proto_build_info_result.eff_num_max1 = getfloat(buf, ref temp);
            proto_build_info_result.eff_num_max2 = getfloat(buf, ref temp);
            proto_build_info_result.store_num = getint32(buf, ref temp);
            proto_build_info_result.limit_lv = getint32(buf, ref temp);
            proto_build_info_result.eff_id1 = getint32(buf, ref temp);
            proto_build_info_result.eff_id2 = getint32(buf, ref temp);
            proto_build_info_result.need_game_money = getint32(buf, ref temp);
            proto_build_info_result.need_met = getint32(buf, ref temp);
            proto_build_info_result.need_par = getint32(buf, ref temp);
            proto_build_info_result.next_need_time = getint32(buf, ref temp);
            proto_build_info_result.inherit_need_money = getint32(buf, ref temp);
            // equip_id_list uses the "int32" alias with List<int>, matching the boxed int that
            // getobj returns for that alias.
            proto_build_info_result.equip_id_list = getlist<int>("int32", buf, ref temp);
            proto_build_info_result.is_up = getbool(buf, ref temp);
            proto_build_info_result.need_time = getint32(buf, ref temp);
            proto_build_info_result.mission_id = getint64(buf, ref temp);
            proto_build_info_result.ref_time = getint32(buf, ref temp);
            // front_list closes the record, so a building's prerequisites are the last thing read
            // before the next building in a list.
            proto_build_info_result.front_list = getlist<proto_build_front_info>("proto_build_front_info", buf, ref temp);
            return proto_build_info_result;
        case "proto_build_front_info":
            // An int16 sort id followed by an int32 level. build_sort_id has the same width as
            // proto_build_info.build_sort_id.
            var proto_build_front_info_result = new proto_build_front_info
            {
                build_sort_id = getint16(buf, ref temp), 
                need_lv = getint32(buf, ref temp), 
            };
            return proto_build_front_info_result;
        case "proto_user_atk_info":
            // A flat attack entry. index_fort_id is the last field, after the int32 num.
            var proto_user_atk_info_result = new proto_user_atk_info
            {
                name = getstring(buf, ref temp), 
                time = getint32(buf, ref temp), 
                lv = getint16(buf, ref temp), 
                num = getint32(buf, ref temp), 
                index_fort_id = getint32(buf, ref temp), 
            };
            return proto_user_atk_info_result;
        case "proto_user_atk_rig_info":
            // rig_list holds proto_hero_info records, and each of those can carry a proto_rig_info
            // that can carry a hero again. How deep this goes is set only by the presence flags in
            // the data.
            var proto_user_atk_rig_info_result = new proto_user_atk_rig_info
            {
                name = getstring(buf, ref temp), 
                lv = getint16(buf, ref temp), 
                user_id = getint64(buf, ref temp), 
                rig_list = getlist<proto_hero_info>("proto_hero_info", buf, ref temp), 
            };
            return proto_user_atk_rig_info_result;
        case "proto_guild_atk_info":
            // user_list holds proto_user_atk_info entries after an int32 server_id, so guild
            // attack entries end with their member list.
            var proto_guild_atk_info_result = new proto_guild_atk_info
            {
                name = getstring(buf, ref temp), 
                guild_icon_id = getint16(buf, ref temp), 
                guild_id = getint64(buf, ref temp), 
                server_id = getint32(buf, ref temp), 
                user_list = getlist<proto_user_atk_info>("proto_user_atk_info", buf, ref temp), 
            };
            return proto_guild_atk_info_result;
        case "proto_rig_special_info":
            // A name string and two floats giving the current and next values.
            var proto_rig_special_info_result = new proto_rig_special_info
            {
                special_name = getstring(buf, ref temp), 
                special_num = getfloat(buf, ref temp), 
                special_num_next = getfloat(buf, ref temp), 
            };
            return proto_rig_special_info_result;
        case "proto_rig_info":
            // Rig records are large and read statement by statement. They contain five lists and
            // end with an optional hero, so their size varies widely with content.
            var proto_rig_info_result = new proto_rig_info();
            proto_rig_info_result.have_num = getint32(buf, ref temp);
            proto_rig_info_result.rig_id = getint32(buf, ref temp);
            proto_rig_info_result.rig_sort_id = getint16(buf, ref temp);
            proto_rig_info_result.rig_lv = getint16(buf, ref temp);
            proto_rig_info_result.rig_type_id = getint8(buf, ref temp);
            proto_rig_info_result.make_game_money = getint32(buf, ref temp);
            proto_rig_info_result.make_metal = getint32(buf, ref temp);
            proto_rig_info_result.make_particle = getint32(buf, ref temp);
            proto_rig_info_result.build_lv = getint16(buf, ref temp);
            proto_rig_info_result.fire = getint32(buf, ref temp);
            proto_rig_info_result.hit = getfloat(buf, ref temp);
            proto_rig_info_result.range = getint32(buf, ref temp);
            proto_rig_info_result.max_hp = getint32(buf, ref temp);
            proto_rig_info_result.speed = getfloat(buf, ref temp);
            proto_rig_info_result.map_speed = getfloat(buf, ref temp);
            proto_rig_info_result.dodge = getfloat(buf, ref temp);
            proto_rig_info_result.army_num = getint32(buf, ref temp);
            proto_rig_info_result.army_hp = getint32(buf, ref temp);
            proto_rig_info_result.army_atk = getint32(buf, ref temp);
            proto_rig_info_result.army_name = getstring(buf, ref temp);
            proto_rig_info_result.power = getint32(buf, ref temp);
            proto_rig_info_result.equip_sum_lv = getint32(buf, ref temp);
            // passive_skill_list, special_list, mat_list, equip_list and dec_goods_list are read
            // consecutively. The int8 rig_rank after them starts only once all five lists are
            // consumed.
            proto_rig_info_result.passive_skill_list = getlist<proto_baptize_info>("proto_baptize_info", buf, ref temp);
            proto_rig_info_result.special_list = getlist<proto_rig_special_info>("proto_rig_special_info", buf, ref temp);
            proto_rig_info_result.mat_list = getlist<proto_drop_goods_info>("proto_drop_goods_info", buf, ref temp);
            // equip_list and dec_goods_list both hold full proto_goods_info records, so a rig can
            // nest goods that in turn nest goods.
            proto_rig_info_result.equip_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp);
            proto_rig_info_result.dec_goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp);
            proto_rig_info_result.rig_rank = getint8(buf, ref temp);
            proto_rig_info_result.max_army_hp = getint32(buf, ref temp);
            proto_rig_info_result.now_hp = getint32(buf, ref temp);
            proto_rig_info_result.is_kill = getbool(buf, ref temp);
            proto_rig_info_result.user_rig_id = getint64(buf, ref temp);
            proto_rig_info_result.rig_need_time = getint32(buf, ref temp);
            proto_rig_info_result.trim_num = getint32(buf, ref temp);
            proto_rig_info_result.need_num = getint32(buf, ref temp);
            proto_rig_info_result.rig_time = getint32(buf, ref temp);
            proto_rig_info_result.is_repair = getbool(buf, ref temp);
            proto_rig_info_result.need_metal = getint32(buf, ref temp);
            // equip_list_next is a sixth list that appears after is_repair and need_metal. It is
            // separated from the other five by scalar fields, so it must stay in this position.
            proto_rig_info_result.equip_list_next = getlist<proto_goods_info>("proto_goods_info", buf, ref temp);
            proto_rig_info_result.army_num_next = getint32(buf, ref temp);
            proto_rig_info_result.fire_next = getint32(buf, ref temp);
            proto_rig_info_result.speed_next = getfloat(buf, ref temp);
            proto_rig_info_result.range_next = getint32(buf, ref temp);
            proto_rig_info_result.dodge_next = getfloat(buf, ref temp);
            proto_rig_info_result.max_hp_next = getint32(buf, ref temp);
            proto_rig_info_result.hit_next = getfloat(buf, ref temp);
            proto_rig_info_result.up_game_money = getint32(buf, ref temp);
            // hero_info is the last field. Because proto_hero_info can itself carry a
            // proto_rig_info, rigs and heroes may nest alternately until a presence flag is false.
            var proto_rig_info_hero_info_result = getobj("proto_hero_info", buf, ref temp);
			// When the hero flag is zero, hero_info is null and this rig record ends one byte
			// after up_game_money.
			proto_rig_info_result.hero_info = proto_rig_info_hero_info_result==null?null:(proto_hero_info)proto_rig_info_hero_info_result;
            return proto_rig_info_result;
        case "proto_rig_num_info":
            // A compact rig summary. rig_lv is int16 and rig_rank int8, the same widths used by
            // proto_battle_army_info and proto_rig_info.
            var proto_rig_num_info_result = new proto_rig_num_info
            {
                num = getint32(buf, ref temp), 
                rig_name = getstring(buf, ref temp), 
                rig_pic = getstring(buf, ref temp), 
                rig_lv = getint16(buf, ref temp), 
                rig_rank = getint8(buf, ref temp), 
            };
            return proto_rig_num_info_result;
        case "proto_hero_info":
            // Hero records are read statement by statement. The optional user_rig_info sits after
            // user_rig_id, so the remaining hero fields follow a possibly large rig record.
            var proto_hero_info_result = new proto_hero_info();
            proto_hero_info_result.hero_id = getint32(buf, ref temp);
            proto_hero_info_result.hero_pic = getstring(buf, ref temp);
            proto_hero_info_result.hero_lv = getint32(buf, ref temp);
            proto_hero_info_result.user_hero_id = getint64(buf, ref temp);
            proto_hero_info_result.hero_rank = getint16(buf, ref temp);
            proto_hero_info_result.hero_name = getstring(buf, ref temp);
            proto_hero_info_result.state = getint8(buf, ref temp);
            proto_hero_info_result.team_state = getint8(buf, ref temp);
            proto_hero_info_result.user_rig_id = getint64(buf, ref temp);
            // user_rig_info is decoded through the full rig case, which may end with another hero.
            // Its presence byte decides whether rig_type_id starts one byte after user_rig_id or
            // after a whole rig.
            var user_rig_info_result = getobj("proto_rig_info", buf, ref temp);
			proto_hero_info_result.user_rig_info = user_rig_info_result==null?null:(proto_rig_info)user_rig_info_result;
            proto_hero_info_result.rig_type_id = getint8(buf, ref temp);
            proto_hero_info_result.formation_id = getint8(buf, ref temp);
            proto_hero_info_result.formation_lv = getint32(buf, ref temp);
            proto_hero_info_result.hero_catain = getint32(buf, ref temp);
            proto_hero_info_result.hero_control = getint32(buf, ref temp);
            proto_hero_info_result.hero_perceive = getint32(buf, ref temp);
            proto_hero_info_result.hero_catain_add = getint32(buf, ref temp);
            proto_hero_info_result.hero_control_add = getint32(buf, ref temp);
            proto_hero_info_result.hero_perceive_add = getint32(buf, ref temp);
            proto_hero_info_result.perceive_eff = getfloat(buf, ref temp);
            proto_hero_info_result.captain_eff = getfloat(buf, ref temp);
            proto_hero_info_result.control_eff = getfloat(buf, ref temp);
            proto_hero_info_result.max_exp = getint32(buf, ref temp);
            proto_hero_info_result.now_exp = getint32(buf, ref temp);
            proto_hero_info_result.game_money = getint32(buf, ref temp);
            proto_hero_info_result.posi = getint8(buf, ref temp);
            proto_hero_info_result.good_num = getint32(buf, ref temp);
            proto_hero_info_result.need_good_num = getint32(buf, ref temp);
            proto_hero_info_result.rig_type_num = getint16(buf, ref temp);
            proto_hero_info_result.is_have = getbool(buf, ref temp);
            // baptize_list and passive_skill_list are both lists of proto_baptize_info. They close
            // the hero record in this order.
            proto_hero_info_result.baptize_list = getlist<proto_baptize_info>("proto_baptize_info", buf, ref temp);
            proto_hero_info_result.passive_skill_list = getlist<proto_baptize_info>("proto_baptize_info", buf, ref temp);
            return proto_hero_info_result;
        case "proto_make_rig_info":
            // A pair of optional rig records, min_rig then max_rig, each behind its own presence
            // byte. With both absent the payload is two flag bytes.
            var proto_make_rig_info_result = new proto_make_rig_info();
            // min_rig is fully decoded, including any nested hero, before max_rig's flag is read.
            var min_rig_result = getobj("proto_rig_info", buf, ref temp);
			proto_make_rig_info_result.min_rig = min_rig_result==null?null:(proto_rig_info)min_rig_result;
            // max_rig repeats the same decode. Nothing else follows it in this record.
            var max_rig_result = getobj("proto_rig_info", buf, ref temp);
			proto_make_rig_info_result.max_rig = max_rig_result==null?null:(proto_rig_info)max_rig_result;
            return proto_make_rig_info_result;
        case "proto_team_atk":
            // A team dispatch description reused as atk_info by many send_ requests. hero_id_list
            // is List<long> via "int64", and to_map_area_id_list is List<sbyte> via "int8".
            var proto_team_atk_result = new proto_team_atk
            {
                hero_id_list = getlist<long>("int64", buf, ref temp), 
                one2 = getint64(buf, ref temp), 
                one3 = getint32(buf, ref temp), 
                one4 = getint32(buf, ref temp), 
                item_id = getint32(buf, ref temp), 
                formation_id = getint32(buf, ref temp), 
                map_area_id = getint8(buf, ref temp), 
                team_id = getint64(buf, ref temp), 
                to_map_area_id_list = getlist<sbyte>("int8", buf, ref temp), 
            };
            return proto_team_atk_result;
        case "proto_formation_posi_info":
            // eff_list leads this record, so position and the x, y coordinates follow all of its
            // effect entries.
            var proto_formation_posi_info_result = new proto_formation_posi_info
            {
                eff_list = getlist<proto_eff_info>("proto_eff_info", buf, ref temp), 
                position = getint8(buf, ref temp), 
                x = getint32(buf, ref temp), 
                y = getint32(buf, ref temp), 
            };
            return proto_formation_posi_info_result;
        case "proto_formation_info":
            // Formation records refer to themselves twice, through now_formation_info and
            // next_formation_info. Each nested one can hold further nested ones until a presence
            // flag is false.
            var proto_formation_info_result = new proto_formation_info();
            proto_formation_info_result.limit_lv = getint32(buf, ref temp);
            proto_formation_info_result.lv = getint32(buf, ref temp);
            proto_formation_info_result.need_goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp);
            proto_formation_info_result.info = getstring(buf, ref temp);
            proto_formation_info_result.name = getstring(buf, ref temp);
            proto_formation_info_result.pic = getstring(buf, ref temp);
            proto_formation_info_result.formation_id = getint32(buf, ref temp);
            // now_formation_info is decoded with this same case, including its own two nested
            // formations, before next_formation_info's flag is read.
            var now_formation_info_result = getobj("proto_formation_info", buf, ref temp);
			proto_formation_info_result.now_formation_info = now_formation_info_result==null?null:(proto_formation_info)now_formation_info_result;
            // next_formation_info follows the whole of now_formation_info. An absent one costs a
            // single byte.
            var next_formation_info_result = getobj("proto_formation_info", buf, ref temp);
			proto_formation_info_result.next_formation_info = next_formation_info_result==null?null:(proto_formation_info)next_formation_info_result;
            // is_up is read only after both nested formations, so it belongs to the outer
            // formation, not to either nested one.
            proto_formation_info_result.is_up = getbool(buf, ref temp);
            return proto_formation_info_result;
        case "proto_baptize_info":
            // type is int8, skill_id and posi are int16, and num and max_num are floats. islock
            // closes the entry.
            var proto_baptize_info_result = new proto_baptize_info
            {
                type = getint8(buf, ref temp), 
                skill_id = getint16(buf, ref temp), 
                num = getfloat(buf, ref temp), 
                max_num = getfloat(buf, ref temp), 
                posi = getint16(buf, ref temp), 
                islock = getbool(buf, ref temp), 
            };
            return proto_baptize_info_result;
        case "proto_type_baptize_info":
            // baptize_list leads and need_goods_list sits in the middle, so type and need_item_num
            // follow the baptize entries and branch_num follows the goods.
            var proto_type_baptize_info_result = new proto_type_baptize_info
            {
                baptize_list = getlist<proto_baptize_info>("proto_baptize_info", buf, ref temp), 
                type = getint8(buf, ref temp), 
                need_item_num = getint32(buf, ref temp), 
                need_goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
                branch_num = getint8(buf, ref temp), 
            };
            return proto_type_baptize_info_result;
        case "proto_science_info":
            // Two effect lists, eff_list and eff_list_next, are read back to back after sort_id.
            // The eight int16 fields from limit_build_id to maxlv close the record.
            var proto_science_info_result = new proto_science_info
            {
                name = getstring(buf, ref temp), 
                pic = getstring(buf, ref temp), 
                science_id = getint16(buf, ref temp), 
                position = getint8(buf, ref temp), 
                sort_id = getint16(buf, ref temp), 
                eff_list = getlist<proto_eff_info>("proto_eff_info", buf, ref temp), 
                eff_list_next = getlist<proto_eff_info>("proto_eff_info", buf, ref temp), 
                use_ys_sp = getint32(buf, ref temp), 
                need_sp = getint32(buf, ref temp), 
                need_par = getint32(buf, ref temp), 
                need_ys_sp = getint32(buf, ref temp), 
                limit_build_id = getint16(buf, ref temp), 
                limit_build_lv = getint16(buf, ref temp), 
                front_id = getint16(buf, ref temp), 
                front_lv = getint16(buf, ref temp), 
                lv = getint16(buf, ref temp), 
                maxlv = getint16(buf, ref temp), 
            };
            return proto_science_info_result;
        case "proto_mission_info":
            // rig_list of proto_rig_info is the last field. A mission record's size therefore
            // depends on the full rigs it carries.
            var proto_mission_info_result = new proto_mission_info
            {
                target_name = getstring(buf, ref temp), 
                id = getint64(buf, ref temp), 
                sort_id = getint16(buf, ref temp), 
                user_id = getint64(buf, ref temp), 
                is_friend = getbool(buf, ref temp), 
                mission_type = getint32(buf, ref temp), 
                battle_id = getint64(buf, ref temp), 
                x = getint32(buf, ref temp), 
                y = getint32(buf, ref temp), 
                map_area_id = getint8(buf, ref temp), 
                need_time = getint32(buf, ref temp), 
                start_time = getint32(buf, ref temp), 
                state = getint8(buf, ref temp), 
                tx = getint32(buf, ref temp), 
                ty = getint32(buf, ref temp), 
                tmap_area_id = getint8(buf, ref temp), 
                rig_list = getlist<proto_rig_info>("proto_rig_info", buf, ref temp), 
            };
            return proto_mission_info_result;
        case "proto_explore_area_info":
            // Two lists close this record: explore_info_list of proto_explore_planet_info, then
            // goods_list.
            var proto_explore_area_info_result = new proto_explore_area_info
            {
                area_id = getint8(buf, ref temp), 
                is_receive = getbool(buf, ref temp), 
                explore_info_list = getlist<proto_explore_planet_info>("proto_explore_planet_info", buf, ref temp), 
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
            };
            return proto_explore_area_info_result;
        case "proto_explore_planet_info":
            // Nine fixed-width fields with no strings or lists. is_receive is the only bool,
            // placed third.
            var proto_explore_planet_info_result = new proto_explore_planet_info
            {
                now_num = getint32(buf, ref temp), 
                max_num = getint32(buf, ref temp), 
                is_receive = getbool(buf, ref temp), 
                planet_id = getint32(buf, ref temp), 
                power = getint32(buf, ref temp), 
                power_max = getint32(buf, ref temp), 
                time = getint32(buf, ref temp), 
                mission_type = getint32(buf, ref temp), 
                last_time = getint32(buf, ref temp), 
            };
            return proto_explore_planet_info_result;
        case "proto_index_map_info":
            // Index-map records interleave four lists (list_front_id, goods_list, guild_list,
            // user_id_list) with scalars. guild_list holds proto_guild_atk_info entries that each
            // hold a user list.
            var proto_index_map_info_result = new proto_index_map_info
            {
                id = getint64(buf, ref temp), 
                sort_id = getint16(buf, ref temp), 
                begin_time = getint32(buf, ref temp), 
                end_time = getint32(buf, ref temp), 
                x = getint32(buf, ref temp), 
                y = getint32(buf, ref temp), 
                tx = getint32(buf, ref temp), 
                ty = getint32(buf, ref temp), 
                tid = getint64(buf, ref temp), 
                tsort_id = getint8(buf, ref temp), 
                user_id = getint64(buf, ref temp), 
                name = getstring(buf, ref temp), 
                user_name = getstring(buf, ref temp), 
                pic = getstring(buf, ref temp), 
                lv = getint32(buf, ref temp), 
                user_guild_id = getint64(buf, ref temp), 
                state = getint8(buf, ref temp), 
                now_time = getint32(buf, ref temp), 
                info = getstring(buf, ref temp), 
                rule_pic = getstring(buf, ref temp), 
                list_front_id = getlist<int>("int32", buf, ref temp), 
                goods_time = getint32(buf, ref temp), 
                goods_last_time = getint32(buf, ref temp), 
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
                last_time = getint32(buf, ref temp), 
                guild_list = getlist<proto_guild_atk_info>("proto_guild_atk_info", buf, ref temp), 
                server_name = getstring(buf, ref temp), 
                server_id = getint32(buf, ref temp), 
                guild_icon_id = getint16(buf, ref temp), 
                guild_name = getstring(buf, ref temp), 
                guild_id = getint64(buf, ref temp), 
                rig_num = getint32(buf, ref temp), 
                battle_id = getint64(buf, ref temp), 
                user_id_list = getlist<long>("int64", buf, ref temp), 
            };
            return proto_index_map_info_result;
        case "proto_map_info":
            // Map tiles are among the widest initializer cases. star_gate_list refers back to
            // proto_map_info, so a tile may carry tiles; it is followed by rig_id_list ("int32")
            // and a final int32 formation_id.
            var proto_map_info_result = new proto_map_info
            {
                id = getint64(buf, ref temp), 
                res_id = getint32(buf, ref temp), 
                sort_id = getint16(buf, ref temp), 
                map_area_id = getint8(buf, ref temp), 
                x = getint32(buf, ref temp), 
                y = getint32(buf, ref temp), 
                pic = getstring(buf, ref temp), 
                lv = getint32(buf, ref temp), 
                bg_pic = getstring(buf, ref temp), 
                is_no_pass = getbool(buf, ref temp), 
                guild_icon_id = getint16(buf, ref temp), 
                guild_name = getstring(buf, ref temp), 
                user_guild_id = getint64(buf, ref temp), 
                user_name = getstring(buf, ref temp), 
                user_pic = getstring(buf, ref temp), 
                name = getstring(buf, ref temp), 
                last_time = getint32(buf, ref temp), 
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
                user_icon = getstring(buf, ref temp), 
                now_num = getint32(buf, ref temp), 
                state = getint8(buf, ref temp), 
                battle_id = getint64(buf, ref temp), 
                def_user_name = getstring(buf, ref temp), 
                def_guild_name = getstring(buf, ref temp), 
                def_guild_icon_id = getint16(buf, ref temp), 
                def_guild_id = getint64(buf, ref temp), 
                battle_user_id_list = getlist<long>("int64", buf, ref temp), 
                user_id = getint64(buf, ref temp), 
                shield_time = getint32(buf, ref temp), 
                atk_user_name = getstring(buf, ref temp), 
                atk_guild_name = getstring(buf, ref temp), 
                atk_guild_icon_id = getint16(buf, ref temp), 
                atk_guild_id = getint64(buf, ref temp), 
                tx = getint32(buf, ref temp), 
                ty = getint32(buf, ref temp), 
                begin_time = getint32(buf, ref temp), 
                end_time = getint32(buf, ref temp), 
                mission_id = getint64(buf, ref temp), 
                now_time = getint32(buf, ref temp), 
                tid = getint64(buf, ref temp), 
                tsort_id = getint8(buf, ref temp), 
                atk_area = getint32(buf, ref temp), 
                max_num = getint32(buf, ref temp), 
                star_gate_list = getlist<proto_map_info>("proto_map_info", buf, ref temp), 
                rig_id_list = getlist<int>("int32", buf, ref temp), 
                formation_id = getint32(buf, ref temp), 
            };
            return proto_map_info_result;
        case "proto_active_map_info":
            // Six fixed fields. Its int64 id, int16 sort_id, int32 res_id order differs from
            // proto_map_info, which reads res_id before sort_id.
            var proto_active_map_info_result = new proto_active_map_info
            {
                id = getint64(buf, ref temp), 
                sort_id = getint16(buf, ref temp), 
                res_id = getint32(buf, ref temp), 
                map_area_id = getint8(buf, ref temp), 
                x = getint32(buf, ref temp), 
                y = getint32(buf, ref temp), 
            };
            return proto_active_map_info_result;
        case "proto_area_info":
            // An area summary that ends with an optional full proto_map_info.
            var proto_area_info_result = new proto_area_info();
            proto_area_info_result.area_id = getint8(buf, ref temp);
            proto_area_info_result.lv = getint32(buf, ref temp);
            proto_area_info_result.pro = getint16(buf, ref temp);
            proto_area_info_result.guild_icon_id = getint16(buf, ref temp);
            // star_info is decoded through the map-tile case, so it may itself contain a
            // star_gate_list of further tiles.
            var star_info_result = getobj("proto_map_info", buf, ref temp);
			proto_area_info_result.star_info = star_info_result==null?null:(proto_map_info)star_info_result;
            return proto_area_info_result;
        case "proto_fb_hard_info":
            // user_list holds proto_user_atk_rig_info entries, each with a hero list, so
            // difficulty entries can carry heroes, rigs and goods several levels deep.
            var proto_fb_hard_info_result = new proto_fb_hard_info
            {
                hard = getint8(buf, ref temp), 
                is_open = getbool(buf, ref temp), 
                power = getint32(buf, ref temp), 
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
                last_time = getint32(buf, ref temp), 
                mission_id = getint64(buf, ref temp), 
                user_list = getlist<proto_user_atk_rig_info>("proto_user_atk_rig_info", buf, ref temp), 
                now_num = getint32(buf, ref temp), 
                max_num = getint32(buf, ref temp), 
            };
            return proto_fb_hard_info_result;
        case "proto_fb_info":
            // hard_list sits right after the int32 id, so is_open, now_num and battle_id follow
            // every difficulty entry.
            var proto_fb_info_result = new proto_fb_info
            {
                id = getint32(buf, ref temp), 
                hard_list = getlist<proto_fb_hard_info>("proto_fb_hard_info", buf, ref temp), 
                is_open = getbool(buf, ref temp), 
                now_num = getint32(buf, ref temp), 
                battle_id = getint64(buf, ref temp), 
            };
            return proto_fb_info_result;
        case "proto_mail_info":
            // parameter_list is a list of strings followed by goods_list. Both are consumed before
            // the next mail in a list begins.
            var proto_mail_info_result = new proto_mail_info
            {
                id = getint64(buf, ref temp), 
                mail_id = getint32(buf, ref temp), 
                title = getstring(buf, ref temp), 
                time = getint32(buf, ref temp), 
                info = getstring(buf, ref temp), 
                parameter_list = getlist<string>("string", buf, ref temp), 
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
            };
            return proto_mail_info_result;
        case "proto_vip_info":
            // id_list is List<sbyte> via "int8" and num_list is List<float> via "float". These two
            // lists lead the record, ahead of vip_lv.
            var proto_vip_info_result = new proto_vip_info
            {
                id_list = getlist<sbyte>("int8", buf, ref temp), 
                num_list = getlist<float>("float", buf, ref temp), 
                vip_lv = getint16(buf, ref temp), 
                is_receive = getbool(buf, ref temp), 
                need_vip_exp = getint32(buf, ref temp), 
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
            };
            return proto_vip_info_result;
        case "proto_mine_atk_info":
            // Two int64 ids.
            var proto_mine_atk_info_result = new proto_mine_atk_info
            {
                user_id = getint64(buf, ref temp), 
                mission_id = getint64(buf, ref temp), 
            };
            return proto_mine_atk_info_result;
        case "proto_mine_info":
            // Mine records contain an optional mine_info of the same type, then atk_user_list.
            // Nesting depth is set by the presence flags in the data.
            var proto_mine_info_result = new proto_mine_info();
            proto_mine_info_result.user_lv = getint32(buf, ref temp);
            proto_mine_info_result.user_name = getstring(buf, ref temp);
            proto_mine_info_result.user_pic = getstring(buf, ref temp);
            proto_mine_info_result.user_id = getint64(buf, ref temp);
            proto_mine_info_result.mission_id = getint64(buf, ref temp);
            proto_mine_info_result.pick_speed = getint32(buf, ref temp);
            proto_mine_info_result.max_pick_num = getint32(buf, ref temp);
            proto_mine_info_result.begin_time = getint32(buf, ref temp);
            proto_mine_info_result.guild_name = getstring(buf, ref temp);
            proto_mine_info_result.is_mine = getbool(buf, ref temp);
            // The nested mine is decoded completely, including its own nested mine and attacker
            // list, before this record's is_battle is read.
            var proto_mine_info_mine_info_result = getobj("proto_mine_info", buf, ref temp);
			proto_mine_info_result.mine_info = proto_mine_info_mine_info_result==null?null:(proto_mine_info)proto_mine_info_mine_info_result;
            proto_mine_info_result.is_battle = getbool(buf, ref temp);
            proto_mine_info_result.position = getint8(buf, ref temp);
            // atk_user_list closes the record, after the int8 position.
            proto_mine_info_result.atk_user_list = getlist<proto_mine_atk_info>("proto_mine_atk_info", buf, ref temp);
            return proto_mine_info_result;
        case "proto_expedition_info":
            // rig_list and goods_list are read consecutively before the closing pic string.
            var proto_expedition_info_result = new proto_expedition_info
            {
                lv = getint32(buf, ref temp), 
                name = getstring(buf, ref temp), 
                position = getint32(buf, ref temp), 
                is_pass = getbool(buf, ref temp), 
                is_receive = getbool(buf, ref temp), 
                rig_list = getlist<proto_rig_info>("proto_rig_info", buf, ref temp), 
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
                pic = getstring(buf, ref temp), 
            };
            return proto_expedition_info_result;
        case "proto_arean_info":
            // hero_list of proto_hero_info is last, so each arena entry ends after its heroes,
            // including any nested rigs.
            var proto_arean_info_result = new proto_arean_info
            {
                rank = getint32(buf, ref temp), 
                win_num = getint32(buf, ref temp), 
                loss_num = getint32(buf, ref temp), 
                name = getstring(buf, ref temp), 
                lv = getint32(buf, ref temp), 
                pic = getstring(buf, ref temp), 
                user_id = getint64(buf, ref temp), 
                hero_list = getlist<proto_hero_info>("proto_hero_info", buf, ref temp), 
            };
            return proto_arean_info_result;
        case "proto_arean_log_info":
            // Each arena log carries the opponent's fields (prefixed t) first, then the player's
            // own, then is_video. Both halves use the same string, string, int32, int32, int32,
            // bool pattern.
            var proto_arean_log_info_result = new proto_arean_log_info
            {
                battle_id = getint64(buf, ref temp), 
                tname = getstring(buf, ref temp), 
                tpic = getstring(buf, ref temp), 
                tlv = getint32(buf, ref temp), 
                trank = getint32(buf, ref temp), 
                tloss_rank = getint32(buf, ref temp), 
                tis_win = getbool(buf, ref temp), 
                time = getint32(buf, ref temp), 
                name = getstring(buf, ref temp), 
                pic = getstring(buf, ref temp), 
                lv = getint32(buf, ref temp), 
                rank = getint32(buf, ref temp), 
                loss_rank = getint32(buf, ref temp), 
                is_win = getbool(buf, ref temp), 
                is_video = getbool(buf, ref temp), 
            };
            return proto_arean_log_info_result;
        case "proto_chapter_info":
            // hero_list here holds proto_rig_num_info, not proto_hero_info, despite its name. The
            // element type string and generic argument decide the layout, not the field name.
            var proto_chapter_info_result = new proto_chapter_info
            {
                id = getint64(buf, ref temp), 
                name = getstring(buf, ref temp), 
                limit_lv = getint32(buf, ref temp), 
                info = getstring(buf, ref temp), 
                hero_list = getlist<proto_rig_num_info>("proto_rig_num_info", buf, ref temp), 
                position = getint8(buf, ref temp), 
                star_num = getint8(buf, ref temp), 
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
                is_open = getbool(buf, ref temp), 
                win_info = getstring(buf, ref temp), 
                loss_info = getstring(buf, ref temp), 
            };
            return proto_chapter_info_result;
        case "proto_unlock_fun_info":
            // Three numbers then two strings. The same field sequence appears in
            // recv_get_up_lv_info.
            var proto_unlock_fun_info_result = new proto_unlock_fun_info
            {
                need_unLock_lv = getint32(buf, ref temp), 
                new_step = getint32(buf, ref temp), 
                new_step_sort_id = getint8(buf, ref temp), 
                pic = getstring(buf, ref temp), 
                name = getstring(buf, ref temp), 
            };
            return proto_unlock_fun_info_result;
        case "proto_activity_type_info":
            // Three strings are interleaved with the numbers: name, then id, then pic and info,
            // then the numbers and is_have.
            var proto_activity_type_info_result = new proto_activity_type_info
            {
                name = getstring(buf, ref temp), 
                id = getint32(buf, ref temp), 
                pic = getstring(buf, ref temp), 
                info = getstring(buf, ref temp), 
                active_type_id = getint32(buf, ref temp), 
                begin_time = getint32(buf, ref temp), 
                end_time = getint32(buf, ref temp), 
                is_have = getbool(buf, ref temp), 
            };
            return proto_activity_type_info_result;
        case "proto_activity_info":
            // info_para is a string list right after the info string. goods_list and need_list are
            // two consecutive goods lists in the middle of the record.
            var proto_activity_info_result = new proto_activity_info
            {
                info = getstring(buf, ref temp), 
                info_para = getlist<string>("string", buf, ref temp), 
                id = getint32(buf, ref temp), 
                state = getint8(buf, ref temp), 
                now_activity_num = getint32(buf, ref temp), 
                need_activity_num = getint32(buf, ref temp), 
                rig_big_pic = getstring(buf, ref temp), 
                sort_name = getstring(buf, ref temp), 
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
                need_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
                price = getint32(buf, ref temp), 
                old_price = getint32(buf, ref temp), 
                price_goods_sort = getint32(buf, ref temp), 
                last_num = getint32(buf, ref temp), 
                max_num = getint32(buf, ref temp), 
                now_num = getint32(buf, ref temp), 
            };
            return proto_activity_info_result;
        case "proto_rank_info":
            // A flat leaderboard row with a single string between int32 and int64 fields.
            var proto_rank_info_result = new proto_rank_info
            {
                rank = getint32(buf, ref temp), 
                value = getint32(buf, ref temp), 
                user_name = getstring(buf, ref temp), 
                power = getint32(buf, ref temp), 
                lv = getint32(buf, ref temp), 
                user_id = getint64(buf, ref temp), 
            };
            return proto_rank_info_result;
        case "proto_guild_rank_info":
            // Two strings and a mix of int16, int64 and int32 ids. serveer_id closes the record.
            var proto_guild_rank_info_result = new proto_guild_rank_info
            {
                guild_name = getstring(buf, ref temp), 
                guild_icon_id = getint16(buf, ref temp), 
                guild_id = getint64(buf, ref temp), 
                user_name = getstring(buf, ref temp), 
                user_id = getint64(buf, ref temp), 
                rank = getint32(buf, ref temp), 
                lv = getint32(buf, ref temp), 
                power = getint32(buf, ref temp), 
                user_num = getint32(buf, ref temp), 
                user_max_num = getint32(buf, ref temp), 
                guild_honor = getint32(buf, ref temp), 
                serveer_id = getint32(buf, ref temp), 
            };
            return proto_guild_rank_info_result;
        case "proto_res_info":
            // goods_sort_id and price_goods_sort are both int8, followed by three int32 values.
            var proto_res_info_result = new proto_res_info
            {
                goods_sort_id = getint8(buf, ref temp), 
                price_goods_sort = getint8(buf, ref temp), 
                price = getint32(buf, ref temp), 
                res_num = getint32(buf, ref temp), 
                num = getint32(buf, ref temp), 
            };
            return proto_res_info_result;
        case "proto_battle_fort_info":
            // Lists are interleaved with scalars: list_front_id after pic, user_id_list after
            // battle_id, then goods_list and rig_list together near the end.
            var proto_battle_fort_info_result = new proto_battle_fort_info
            {
                id = getint32(buf, ref temp), 
                pic = getstring(buf, ref temp), 
                list_front_id = getlist<int>("int32", buf, ref temp), 
                battle_id = getint64(buf, ref temp), 
                user_id_list = getlist<long>("int64", buf, ref temp), 
                open_last_time = getint32(buf, ref temp), 
                guild_id = getint64(buf, ref temp), 
                guild_name = getstring(buf, ref temp), 
                server_id = getint32(buf, ref temp), 
                guild_icon_id = getint16(buf, ref temp), 
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
                rig_list = getlist<proto_rig_num_info>("proto_rig_num_info", buf, ref temp), 
                enter_last_time = getint32(buf, ref temp), 
                league_money = getint32(buf, ref temp), 
            };
            return proto_battle_fort_info_result;
        case "proto_rec_info":
            // week_day, an optional goods record, then is_rec. The bool's offset depends on
            // whether the goods record is present.
            var proto_rec_info_result = new proto_rec_info();
            proto_rec_info_result.week_day = getint8(buf, ref temp);
            // A present goods_info consumes its whole layout, including nested lists; an absent
            // one costs one byte.
            var proto_rec_info_goods_info_result = getobj("proto_goods_info", buf, ref temp);
			proto_rec_info_result.goods_info = proto_rec_info_goods_info_result==null?null:(proto_goods_info)proto_rec_info_goods_info_result;
            proto_rec_info_result.is_rec = getbool(buf, ref temp);
            return proto_rec_info_result;
        case "proto_mystery_info":
            // list_front_id follows pic, and goods_list comes late, between info1 and rule_name.
            var proto_mystery_info_result = new proto_mystery_info
            {
                position = getint32(buf, ref temp), 
                pic = getstring(buf, ref temp), 
                list_front_id = getlist<int>("int32", buf, ref temp), 
                dir = getint8(buf, ref temp), 
                last_enter_time = getint32(buf, ref temp), 
                rule_pic = getstring(buf, ref temp), 
                rule_bg_pic = getstring(buf, ref temp), 
                rule_id = getint16(buf, ref temp), 
                info = getstring(buf, ref temp), 
                info1 = getstring(buf, ref temp), 
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
                rule_name = getstring(buf, ref temp), 
                is_battle = getbool(buf, ref temp), 
            };
            return proto_mystery_info_result;
        case "proto_mystery_user_info":
            // A flat player row: strings for name and head_pic, int8 repair_state, and int32 and
            // int64 numbers.
            var proto_mystery_user_info_result = new proto_mystery_user_info
            {
                name = getstring(buf, ref temp), 
                server_id = getint32(buf, ref temp), 
                user_id = getint64(buf, ref temp), 
                repair_state = getint8(buf, ref temp), 
                position = getint32(buf, ref temp), 
                head_pic = getstring(buf, ref temp), 
                lv = getint32(buf, ref temp), 
                limit_round = getint32(buf, ref temp), 
                last_time = getint32(buf, ref temp), 
                battle_id = getint64(buf, ref temp), 
            };
            return proto_mystery_user_info_result;
        case "proto_index_fort_team_info":
            // hero_list holds full proto_rig_info records, even though its name mentions heroes.
            // Each element therefore follows the rig layout described above.
            var proto_index_fort_team_info_result = new proto_index_fort_team_info
            {
                hero_list = getlist<proto_rig_info>("proto_rig_info", buf, ref temp), 
                fire_power = getint32(buf, ref temp), 
                team_id = getint32(buf, ref temp), 
                need_money = getint32(buf, ref temp), 
                name = getstring(buf, ref temp), 
                user_pic = getstring(buf, ref temp), 
                user_id = getint64(buf, ref temp), 
            };
            return proto_index_fort_team_info_result;
        case "proto_mini_index_fort_info":
            // Two int32 coordinates and an int64 guild id.
            var proto_mini_index_fort_info_result = new proto_mini_index_fort_info
            {
                x = getint32(buf, ref temp), 
                y = getint32(buf, ref temp), 
                guild_id = getint64(buf, ref temp), 
            };
            return proto_mini_index_fort_info_result;
        case "proto_guild_task_reward_info":
            // A score threshold followed by a goods list.
            var proto_guild_task_reward_info_result = new proto_guild_task_reward_info
            {
                need_score = getint32(buf, ref temp), 
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
            };
            return proto_guild_task_reward_info_result;
        case "proto_guild_task_user_score_info":
            // A flat score row ending with an int64 user id.
            var proto_guild_task_user_score_info_result = new proto_guild_task_user_score_info
            {
                score = getint32(buf, ref temp), 
                name = getstring(buf, ref temp), 
                rank = getint32(buf, ref temp), 
                user_id = getint64(buf, ref temp), 
            };
            return proto_guild_task_user_score_info_result;
        case "proto_team_info":
            // hero_list is last, so team entries end after all their heroes and any nested rigs.
            var proto_team_info_result = new proto_team_info
            {
                team_id = getint64(buf, ref temp), 
                battle_id = getint64(buf, ref temp), 
                mission_type = getint32(buf, ref temp), 
                map_area_id = getint8(buf, ref temp), 
                x = getint32(buf, ref temp), 
                y = getint32(buf, ref temp), 
                hero_list = getlist<proto_hero_info>("proto_hero_info", buf, ref temp), 
            };
            return proto_team_info_result;
        case "proto_guild_log_info":
            // A log line with an int32 key and a string parameter list.
            var proto_guild_log_info_result = new proto_guild_log_info
            {
                time = getint32(buf, ref temp), 
                key_id = getint32(buf, ref temp), 
                parameter_list = getlist<string>("string", buf, ref temp), 
            };
            return proto_guild_log_info_result;
        case "proto_record_posi_info":
            // icon is read as int8 after the info string. This layout is also what
            // send_edit_record_posi carries.
            var proto_record_posi_info_result = new proto_record_posi_info
            {
                x = getint32(buf, ref temp), 
                y = getint32(buf, ref temp), 
                map_area_id = getint8(buf, ref temp), 
                info = getstring(buf, ref temp), 
                icon = getint8(buf, ref temp), 
            };
            return proto_record_posi_info_result;
        case "proto_friend_info":
            // guild_icon_id is int8 here, while most other records read a guild icon id as int16
            // or int32. The three closing bools are read in sequence.
            var proto_friend_info_result = new proto_friend_info
            {
                guild_name = getstring(buf, ref temp), 
                guild_icon_id = getint8(buf, ref temp), 
                user_name = getstring(buf, ref temp), 
                user_id = getint64(buf, ref temp), 
                user_lv = getint32(buf, ref temp), 
                user_pic = getstring(buf, ref temp), 
                time = getint32(buf, ref temp), 
                is_red = getbool(buf, ref temp), 
                is_online = getbool(buf, ref temp), 
                is_my_friend = getbool(buf, ref temp), 
            };
            return proto_friend_info_result;
        case "proto_private_chat_info":
            // Time, content, sender id and a read flag, in that order.
            var proto_private_chat_info_result = new proto_private_chat_info
            {
                time = getint32(buf, ref temp), 
                content = getstring(buf, ref temp), 
                user_id = getint64(buf, ref temp), 
                is_read = getbool(buf, ref temp), 
            };
            return proto_private_chat_info_result;
        case "proto_set_info":
            // Nine push-setting bools are read one after another, then active_set_list. This
            // record is what proto_user_info.set_info and send_user_set carry.
            var proto_set_info_result = new proto_set_info
            {
                push_city = getbool(buf, ref temp), 
                push_team = getbool(buf, ref temp), 
                push_building_completed = getbool(buf, ref temp), 
                push_guild_atk = getbool(buf, ref temp), 
                push_guild_def = getbool(buf, ref temp), 
                push_card = getbool(buf, ref temp), 
                push_hero = getbool(buf, ref temp), 
                push_ship_atk = getbool(buf, ref temp), 
                push_def_ship = getbool(buf, ref temp), 
                active_set_list = getlist<proto_set_active_info>("proto_set_active_info", buf, ref temp), 
            };
            return proto_set_info_result;
        case "proto_set_active_info":
            // An int32 id with a bool.
            var proto_set_active_info_result = new proto_set_active_info
            {
                active_type_id = getint32(buf, ref temp), 
                is_push = getbool(buf, ref temp), 
            };
            return proto_set_active_info_result;
        case "proto_user_rig_type_num":
            // An int8 type id followed by an int32 count.
            var proto_user_rig_type_num_result = new proto_user_rig_type_num
            {
                rig_type_id = getint8(buf, ref temp), 
                num = getint32(buf, ref temp), 
            };
            return proto_user_rig_type_num_result;
        case "proto_user_hero_pic":
            // An int32 id and a bool.
            var proto_user_hero_pic_result = new proto_user_hero_pic
            {
                user_hero_pic_id = getint32(buf, ref temp), 
                is_new = getbool(buf, ref temp), 
            };
            return proto_user_hero_pic_result;
        case "proto_map_area_prestige_info":
            // goods_list closes the entry. user_guild_icon_id is int32 here.
            var proto_map_area_prestige_info_result = new proto_map_area_prestige_info
            {
                user_guild_name = getstring(buf, ref temp), 
                user_guild_id = getint64(buf, ref temp), 
                user_guild_icon_id = getint32(buf, ref temp), 
                map_area_id = getint8(buf, ref temp), 
                prestige_num = getint32(buf, ref temp), 
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
            };
            return proto_map_area_prestige_info_result;
        case "proto_user_ask_info":
            // A flat request row whose two strings (user_name, user_pic) come before the numeric
            // fields that follow them.
            var proto_user_ask_info_result = new proto_user_ask_info
            {
                user_id = getint64(buf, ref temp), 
                user_name = getstring(buf, ref temp), 
                user_lv = getint32(buf, ref temp), 
                user_pic = getstring(buf, ref temp), 
                user_power = getint32(buf, ref temp), 
                user_guild_name = getstring(buf, ref temp), 
                user_guild_id = getint64(buf, ref temp), 
                user_guild_icon_id = getint32(buf, ref temp), 
                time = getint32(buf, ref temp), 
            };
            return proto_user_ask_info_result;
        case "proto_wreckage_info":
            // An int32 position and a string.
            var proto_wreckage_info_result = new proto_wreckage_info
            {
                position = getint32(buf, ref temp), 
                pic = getstring(buf, ref temp), 
            };
            return proto_wreckage_info_result;
        // The send_ cases use the same readers and nested records as the records above. Many of
        // them have no fields, so their payload is empty after the presence flag.
        case "send_login":
            // Six fields in order: open_id, pwd, plat, open_id2, server_id, push_id. Strings and
            // int32 values alternate, so every later offset depends on the earlier strings.
            var send_login_result = new send_login
            {
                open_id = getstring(buf, ref temp), 
                pwd = getstring(buf, ref temp), 
                plat = getint32(buf, ref temp), 
                open_id2 = getstring(buf, ref temp), 
                server_id = getint32(buf, ref temp), 
                push_id = getstring(buf, ref temp), 
            };
            return send_login_result;
        case "send_create_user":
            // server_id leads here, while send_login puts open_id first. The two requests are not
            // laid out alike despite sharing field names.
            var send_create_user_result = new send_create_user
            {
                server_id = getint32(buf, ref temp), 
                open_id = getstring(buf, ref temp), 
                user_name = getstring(buf, ref temp), 
                head_pic = getstring(buf, ref temp), 
                plat = getint32(buf, ref temp), 
            };
            return send_create_user_result;
        case "send_get_rand_name":
            // A single int8 field.
            var send_get_rand_name_result = new send_get_rand_name
            {
                sex = getint8(buf, ref temp), 
            };
            return send_get_rand_name_result;
        case "send_get_battle_info":
            // is_index then battle_id. The same two-field layout is repeated by send_close_battle,
            // send_get_battle_video and send_get_battle_report.
            var send_get_battle_info_result = new send_get_battle_info
            {
                is_index = getbool(buf, ref temp), 
                battle_id = getint64(buf, ref temp), 
            };
            return send_get_battle_info_result;
        // Same layout as send_get_battle_info: a bool and then an int64.
        case "send_close_battle":
            var send_close_battle_result = new send_close_battle
            {
                is_index = getbool(buf, ref temp), 
                battle_id = getint64(buf, ref temp), 
            };
            return send_close_battle_result;
        // Again bool, then int64.
        case "send_get_battle_video":
            var send_get_battle_video_result = new send_get_battle_video
            {
                is_index = getbool(buf, ref temp), 
                battle_id = getint64(buf, ref temp), 
            };
            return send_get_battle_video_result;
        case "send_battle_move_x_y":
            // bid_list is a List<int> via "int32" placed between battle_id and the coordinates. x,
            // y and type follow the last list element.
            var send_battle_move_x_y_result = new send_battle_move_x_y
            {
                is_index = getbool(buf, ref temp), 
                battle_id = getint64(buf, ref temp), 
                bid_list = getlist<int>("int32", buf, ref temp), 
                x = getint32(buf, ref temp), 
                y = getint32(buf, ref temp), 
                type = getint8(buf, ref temp), 
            };
            return send_battle_move_x_y_result;
        case "send_battle_move_tid":
            // The same prefix as send_battle_move_x_y (is_index, battle_id, bid_list), ending in
            // an int32 tid instead of coordinates.
            var send_battle_move_tid_result = new send_battle_move_tid
            {
                is_index = getbool(buf, ref temp), 
                battle_id = getint64(buf, ref temp), 
                bid_list = getlist<int>("int32", buf, ref temp), 
                tid = getint32(buf, ref temp), 
            };
            return send_battle_move_tid_result;
        case "send_battle_skill_hit":
            // is_index, battle_id, an int32 id and an int8 posi.
            var send_battle_skill_hit_result = new send_battle_skill_hit
            {
                is_index = getbool(buf, ref temp), 
                battle_id = getint64(buf, ref temp), 
                id = getint32(buf, ref temp), 
                posi = getint8(buf, ref temp), 
            };
            return send_battle_skill_hit_result;
        case "send_ref_battle_rig":
            // bid_list comes before battle_id here, the reverse of the move requests. The order
            // must be kept as written.
            var send_ref_battle_rig_result = new send_ref_battle_rig
            {
                is_index = getbool(buf, ref temp), 
                bid_list = getlist<int>("int32", buf, ref temp), 
                battle_id = getint64(buf, ref temp), 
            };
            return send_ref_battle_rig_result;
        case "send_get_build_list":
            // A request with no fields: after its presence byte nothing more is read, and an empty
            // instance is returned. temp ends exactly one byte past where this object began.
            var send_get_build_list_result = new send_get_build_list();
            return send_get_build_list_result;
        case "send_build_up":
            // A single int16 build_id.
            var send_build_up_result = new send_build_up
            {
                build_id = getint16(buf, ref temp), 
            };
            return send_build_up_result;
        case "send_build_ref":
            var send_build_ref_result = new send_build_ref
            {
                user_build_id = getint64(buf, ref temp), 
            };
            return send_build_ref_result;
        case "send_get_build_res":
            var send_get_build_res_result = new send_get_build_res
            {
                user_build_id = getint64(buf, ref temp), 
            };
            return send_get_build_res_result;
        case "send_build_cancel_up":
            var send_build_cancel_up_result = new send_build_cancel_up
            {
                mission_id = getint64(buf, ref temp), 
            };
            return send_build_cancel_up_result;
        case "send_fast_build_up":
            // mission_id, item_id and the is_ask bool.
            var send_fast_build_up_result = new send_fast_build_up
            {
                mission_id = getint64(buf, ref temp), 
                item_id = getint32(buf, ref temp), 
                is_ask = getbool(buf, ref temp), 
            };
            return send_fast_build_up_result;
        case "send_get_user_atk_info":
            // Another field-less request: one flag byte, no payload.
            var send_get_user_atk_info_result = new send_get_user_atk_info();
            return send_get_user_atk_info_result;
        case "send_show_seven_days":
            var send_show_seven_days_result = new send_show_seven_days();
            return send_show_seven_days_result;
        case "send_show_day_vip_exp":
            var send_show_day_vip_exp_result = new send_show_day_vip_exp();
            return send_show_day_vip_exp_result;
        case "send_get_day_vip":
            var send_get_day_vip_result = new send_get_day_vip();
            return send_get_day_vip_result;
        case "send_ys_lib_get_equip_list":
            var send_ys_lib_get_equip_list_result = new send_ys_lib_get_equip_list();
            return send_ys_lib_get_equip_list_result;
        case "send_pick_wreckage":
            // A single int32 posi.
            var send_pick_wreckage_result = new send_pick_wreckage
            {
                posi = getint32(buf, ref temp), 
            };
            return send_pick_wreckage_result;
        case "send_lock_fort_equip":
            var send_lock_fort_equip_result = new send_lock_fort_equip
            {
                user_build_id = getint64(buf, ref temp), 
                equip_id = getint32(buf, ref temp), 
            };
            return send_lock_fort_equip_result;
        case "send_get_fort_replace_info":
            var send_get_fort_replace_info_result = new send_get_fort_replace_info
            {
                user_build_id = getint64(buf, ref temp), 
            };
            return send_get_fort_replace_info_result;
        case "send_task_list":
            var send_task_list_result = new send_task_list
            {
                task_type_id = getint8(buf, ref temp), 
            };
            return send_task_list_result;
        case "send_task_receive":
            var send_task_receive_result = new send_task_receive
            {
                task_id = getint32(buf, ref temp), 
            };
            return send_task_receive_result;
        case "send_receive_active":
            var send_receive_active_result = new send_receive_active
            {
                active_num = getint16(buf, ref temp), 
            };
            return send_receive_active_result;
        case "send_team_hero_list":
            var send_team_hero_list_result = new send_team_hero_list();
            return send_team_hero_list_result;
        case "send_team_atk_city":
            // Many team requests consist only of an optional proto_team_atk. Decoding costs the
            // flag plus, when present, the full team record with its two lists.
            var send_team_atk_city_result = new send_team_atk_city();
            // atk_info is decoded through the proto_team_atk case. A zero flag leaves it null and
            // ends the request one byte later.
            var send_team_atk_city_atk_info_result = getobj("proto_team_atk", buf, ref temp);
			send_team_atk_city_result.atk_info = send_team_atk_city_atk_info_result==null?null:(proto_team_atk)send_team_atk_city_atk_info_result;
            return send_team_atk_city_result;
        case "send_team_atk_map_goods":
            // Like the other team requests but with a trailing is_garrison bool. That bool is read
            // after the whole nested atk_info.
            var send_team_atk_map_goods_result = new send_team_atk_map_goods();
            var send_team_atk_map_goods_atk_info_result = getobj("proto_team_atk", buf, ref temp);
			send_team_atk_map_goods_result.atk_info = send_team_atk_map_goods_atk_info_result==null?null:(proto_team_atk)send_team_atk_map_goods_atk_info_result;
            // is_garrison follows the nested team record, so its offset depends on the size of the
            // two lists inside atk_info.
            send_team_atk_map_goods_result.is_garrison = getbool(buf, ref temp);
            return send_team_atk_map_goods_result;
        case "send_team_atk_head_off":
            var send_team_atk_head_off_result = new send_team_atk_head_off();
            var send_team_atk_head_off_atk_info_result = getobj("proto_team_atk", buf, ref temp);
			send_team_atk_head_off_result.atk_info = send_team_atk_head_off_atk_info_result==null?null:(proto_team_atk)send_team_atk_head_off_atk_info_result;
            return send_team_atk_head_off_result;
        case "send_team_get_battle_res":
            // A flat team request: two lists (hero_id_list via "int64", map_area_id_list via
            // "int8") frame nine scalar fields.
            var send_team_get_battle_res_result = new send_team_get_battle_res
            {
                hero_id_list = getlist<long>("int64", buf, ref temp), 
                map_goods_id = getint64(buf, ref temp), 
                map_sort_id = getint16(buf, ref temp), 
                mission_id = getint64(buf, ref temp), 
                item_id = getint32(buf, ref temp), 
                x = getint32(buf, ref temp), 
                y = getint32(buf, ref temp), 
                map_area_id = getint8(buf, ref temp), 
                team_id = getint64(buf, ref temp), 
                state = getint8(buf, ref temp), 
                map_area_id_list = getlist<sbyte>("int8", buf, ref temp), 
            };
            return send_team_get_battle_res_result;
        case "send_team_add_battle":
            var send_team_add_battle_result = new send_team_add_battle();
            var send_team_add_battle_atk_info_result = getobj("proto_team_atk", buf, ref temp);
			send_team_add_battle_result.atk_info = send_team_add_battle_atk_info_result==null?null:(proto_team_atk)send_team_add_battle_atk_info_result;
            return send_team_add_battle_result;
        case "send_team_atk_fb":
            var send_team_atk_fb_result = new send_team_atk_fb();
            var send_team_atk_fb_atk_info_result = getobj("proto_team_atk", buf, ref temp);
			send_team_atk_fb_result.atk_info = send_team_atk_fb_atk_info_result==null?null:(proto_team_atk)send_team_atk_fb_atk_info_result;
            return send_team_atk_fb_result;
        case "send_team_atk_set":
            var send_team_atk_set_result = new send_team_atk_set();
            var send_team_atk_set_atk_info_result = getobj("proto_team_atk", buf, ref temp);
			send_team_atk_set_result.atk_info = send_team_atk_set_atk_info_result==null?null:(proto_team_atk)send_team_atk_set_atk_info_result;
            return send_team_atk_set_result;
        case "send_team_atk_set_walk":
            var send_team_atk_set_walk_result = new send_team_atk_set_walk();
            var send_team_atk_set_walk_atk_info_result = getobj("proto_team_atk", buf, ref temp);
			send_team_atk_set_walk_result.atk_info = send_team_atk_set_walk_atk_info_result==null?null:(proto_team_atk)send_team_atk_set_walk_atk_info_result;
            return send_team_atk_set_walk_result;
        case "send_team_garrison":
            var send_team_garrison_result = new send_team_garrison();
            var send_team_garrison_atk_info_result = getobj("proto_team_atk", buf, ref temp);
			send_team_garrison_result.atk_info = send_team_garrison_atk_info_result==null?null:(proto_team_atk)send_team_garrison_atk_info_result;
            return send_team_garrison_result;
        case "send_team_over_repair_rig":
            // user_rig_id then is_money. The same two fields make up send_over_repair_rig.
            var send_team_over_repair_rig_result = new send_team_over_repair_rig
            {
                user_rig_id = getint64(buf, ref temp), 
                is_money = getbool(buf, ref temp), 
            };
            return send_team_over_repair_rig_result;
        case "send_team_log_out":
            var send_team_log_out_result = new send_team_log_out();
            return send_team_log_out_result;
        case "send_team_atk_cargo":
            var send_team_atk_cargo_result = new send_team_atk_cargo();
            var send_team_atk_cargo_atk_info_result = getobj("proto_team_atk", buf, ref temp);
			send_team_atk_cargo_result.atk_info = send_team_atk_cargo_atk_info_result==null?null:(proto_team_atk)send_team_atk_cargo_atk_info_result;
            return send_team_atk_cargo_result;
        case "send_team_atk_arena":
            var send_team_atk_arena_result = new send_team_atk_arena();
            var send_team_atk_arena_atk_info_result = getobj("proto_team_atk", buf, ref temp);
			send_team_atk_arena_result.atk_info = send_team_atk_arena_atk_info_result==null?null:(proto_team_atk)send_team_atk_arena_atk_info_result;
            return send_team_atk_arena_result;
        case "send_team_expedition_hero_list":
            var send_team_expedition_hero_list_result = new send_team_expedition_hero_list();
            return send_team_expedition_hero_list_result;
        case "send_team_atk_famous":
            var send_team_atk_famous_result = new send_team_atk_famous();
            var send_team_atk_famous_atk_info_result = getobj("proto_team_atk", buf, ref temp);
			send_team_atk_famous_result.atk_info = send_team_atk_famous_atk_info_result==null?null:(proto_team_atk)send_team_atk_famous_atk_info_result;
            return send_team_atk_famous_result;
        case "send_team_atk_expedition":
            var send_team_atk_expedition_result = new send_team_atk_expedition();
            var send_team_atk_expedition_atk_info_result = getobj("proto_team_atk", buf, ref temp);
			send_team_atk_expedition_result.atk_info = send_team_atk_expedition_atk_info_result==null?null:(proto_team_atk)send_team_atk_expedition_atk_info_result;
            return send_team_atk_expedition_result;
        case "send_team_begin_explore":
            var send_team_begin_explore_result = new send_team_begin_explore();
            var send_team_begin_explore_atk_info_result = getobj("proto_team_atk", buf, ref temp);
			send_team_begin_explore_result.atk_info = send_team_begin_explore_atk_info_result==null?null:(proto_team_atk)send_team_begin_explore_atk_info_result;
            return send_team_begin_explore_result;
        case "send_team_atk_chapte":
            var send_team_atk_chapte_result = new send_team_atk_chapte();
            var send_team_atk_chapte_atk_info_result = getobj("proto_team_atk", buf, ref temp);
			send_team_atk_chapte_result.atk_info = send_team_atk_chapte_atk_info_result==null?null:(proto_team_atk)send_team_atk_chapte_atk_info_result;
            return send_team_atk_chapte_result;
        case "send_team_atk_battle_fort":
            // The only team request here with a field before atk_info.
            var send_team_atk_battle_fort_result = new send_team_atk_battle_fort();
            // is_index is read first, so the nested team record's flag byte follows it.
            send_team_atk_battle_fort_result.is_index = getbool(buf, ref temp);
            var send_team_atk_battle_fort_atk_info_result = getobj("proto_team_atk", buf, ref temp);
			send_team_atk_battle_fort_result.atk_info = send_team_atk_battle_fort_atk_info_result==null?null:(proto_team_atk)send_team_atk_battle_fort_atk_info_result;
            return send_team_atk_battle_fort_result;
        case "send_team_atk_guild_fb":
            var send_team_atk_guild_fb_result = new send_team_atk_guild_fb();
            var send_team_atk_guild_fb_atk_info_result = getobj("proto_team_atk", buf, ref temp);
			send_team_atk_guild_fb_result.atk_info = send_team_atk_guild_fb_atk_info_result==null?null:(proto_team_atk)send_team_atk_guild_fb_atk_info_result;
            return send_team_atk_guild_fb_result;
        case "send_team_atk_stargate":
            var send_team_atk_stargate_result = new send_team_atk_stargate();
            var send_team_atk_stargate_atk_info_result = getobj("proto_team_atk", buf, ref temp);
			send_team_atk_stargate_result.atk_info = send_team_atk_stargate_atk_info_result==null?null:(proto_team_atk)send_team_atk_stargate_atk_info_result;
            return send_team_atk_stargate_result;
        case "send_get_team_list":
            var send_get_team_list_result = new send_get_team_list();
            return send_get_team_list_result;
        case "send_team_open_mystery":
            var send_team_open_mystery_result = new send_team_open_mystery();
            var send_team_open_mystery_atk_info_result = getobj("proto_team_atk", buf, ref temp);
			send_team_open_mystery_result.atk_info = send_team_open_mystery_atk_info_result==null?null:(proto_team_atk)send_team_open_mystery_atk_info_result;
            return send_team_open_mystery_result;
        case "send_team_open_match":
            var send_team_open_match_result = new send_team_open_match();
            var send_team_open_match_atk_info_result = getobj("proto_team_atk", buf, ref temp);
			send_team_open_match_result.atk_info = send_team_open_match_atk_info_result==null?null:(proto_team_atk)send_team_open_match_atk_info_result;
            return send_team_open_match_result;
        case "send_get_make_list":
            var send_get_make_list_result = new send_get_make_list();
            return send_get_make_list_result;
        case "send_make_rig":
            var send_make_rig_result = new send_make_rig
            {
                rig_id = getint32(buf, ref temp), 
            };
            return send_make_rig_result;
        case "send_map_ui_is_head_off":
            // id and item_id, then a List<sbyte> via "int8".
            var send_map_ui_is_head_off_result = new send_map_ui_is_head_off
            {
                id = getint64(buf, ref temp), 
                item_id = getint32(buf, ref temp), 
                map_area_id_list = getlist<sbyte>("int8", buf, ref temp), 
            };
            return send_map_ui_is_head_off_result;
        case "send_map_ui_move_user_city":
            var send_map_ui_move_user_city_result = new send_map_ui_move_user_city
            {
                x = getint32(buf, ref temp), 
                y = getint32(buf, ref temp), 
                map_area_id = getint8(buf, ref temp), 
            };
            return send_map_ui_move_user_city_result;
        case "send_move_user_city_paymoney":
            // map_area_id comes first here, while send_map_ui_move_user_city puts x and y first.
            // Each request keeps its own order.
            var send_move_user_city_paymoney_result = new send_move_user_city_paymoney
            {
                map_area_id = getint8(buf, ref temp), 
                x = getint32(buf, ref temp), 
                y = getint32(buf, ref temp), 
                is_money = getbool(buf, ref temp), 
            };
            return send_move_user_city_paymoney_result;
        case "send_map_ui_move_user_city_res":
            var send_map_ui_move_user_city_res_result = new send_map_ui_move_user_city_res
            {
                map_area_id = getint8(buf, ref temp), 
                x = getint32(buf, ref temp), 
                y = getint32(buf, ref temp), 
            };
            return send_map_ui_move_user_city_res_result;
        case "send_map_ui_stop_user_city":
            var send_map_ui_stop_user_city_result = new send_map_ui_stop_user_city();
            return send_map_ui_stop_user_city_result;
        case "send_transfer_user_city":
            var send_transfer_user_city_result = new send_transfer_user_city
            {
                map_area_id = getint8(buf, ref temp), 
            };
            return send_transfer_user_city_result;
        case "send_lottery_prize":
            // is_free then num.
            var send_lottery_prize_result = new send_lottery_prize
            {
                is_free = getbool(buf, ref temp), 
                num = getint32(buf, ref temp), 
            };
            return send_lottery_prize_result;
        case "send_get_score_goos_list":
            var send_get_score_goos_list_result = new send_get_score_goos_list();
            return send_get_score_goos_list_result;
        case "send_convert_goods":
            // id as int32, num as int16. send_buy_shop, send_guild_buy_shop and
            // send_guild_exchange_goods use the same pair.
            var send_convert_goods_result = new send_convert_goods
            {
                id = getint32(buf, ref temp), 
                num = getint16(buf, ref temp), 
            };
            return send_convert_goods_result;
        case "send_lottery_prize_game_money":
            var send_lottery_prize_game_money_result = new send_lottery_prize_game_money
            {
                is_free = getbool(buf, ref temp), 
            };
            return send_lottery_prize_game_money_result;
        case "send_lottery_get_prize_list":
            var send_lottery_get_prize_list_result = new send_lottery_get_prize_list();
            return send_lottery_get_prize_list_result;
        case "send_get_hero_list":
            var send_get_hero_list_result = new send_get_hero_list();
            return send_get_hero_list_result;
        case "send_hero_update_rig":
            var send_hero_update_rig_result = new send_hero_update_rig
            {
                user_hero_id = getint64(buf, ref temp), 
                user_rig_id = getint64(buf, ref temp), 
            };
            return send_hero_update_rig_result;
        case "send_hero_user_rig_list":
            var send_hero_user_rig_list_result = new send_hero_user_rig_list
            {
                user_hero_id = getint64(buf, ref temp), 
            };
            return send_hero_user_rig_list_result;
        case "send_hero_out_rig":
            var send_hero_out_rig_result = new send_hero_out_rig
            {
                user_hero_id = getint64(buf, ref temp), 
            };
            return send_hero_out_rig_result;
        case "send_hero_out":
            var send_hero_out_result = new send_hero_out
            {
                user_hero_id = getint64(buf, ref temp), 
            };
            return send_hero_out_result;
        case "send_hero_use_exp_item":
            var send_hero_use_exp_item_result = new send_hero_use_exp_item
            {
                user_hero_id = getint64(buf, ref temp), 
                goods_id = getint32(buf, ref temp), 
                num = getint16(buf, ref temp), 
            };
            return send_hero_use_exp_item_result;
        case "send_hero_update_name":
            // An int64 hero id and a name string.
            var send_hero_update_name_result = new send_hero_update_name
            {
                user_hero_id = getint64(buf, ref temp), 
                name = getstring(buf, ref temp), 
            };
            return send_hero_update_name_result;
        case "send_get_hero_baptize_info":
            var send_get_hero_baptize_info_result = new send_get_hero_baptize_info
            {
                user_hero_id = getint64(buf, ref temp), 
            };
            return send_get_hero_baptize_info_result;
        case "send_baptize_hero":
            var send_baptize_hero_result = new send_baptize_hero
            {
                user_hero_id = getint64(buf, ref temp), 
            };
            return send_baptize_hero_result;
        case "send_lock_hero_baptize":
            // user_hero_id, an int16 position, then is_lock.
            var send_lock_hero_baptize_result = new send_lock_hero_baptize
            {
                user_hero_id = getint64(buf, ref temp), 
                position = getint16(buf, ref temp), 
                is_lock = getbool(buf, ref temp), 
            };
            return send_lock_hero_baptize_result;
        case "send_save_baptize_hero":
            var send_save_baptize_hero_result = new send_save_baptize_hero();
            return send_save_baptize_hero_result;
        case "send_science_science_list":
            var send_science_science_list_result = new send_science_science_list
            {
                type = getint8(buf, ref temp), 
            };
            return send_science_science_list_result;
        case "send_science_up_science":
            var send_science_up_science_result = new send_science_up_science
            {
                science_id = getint16(buf, ref temp), 
            };
            return send_science_up_science_result;
        case "send_reset_science":
            var send_reset_science_result = new send_reset_science
            {
                is_ask = getbool(buf, ref temp), 
            };
            return send_reset_science_result;
        case "send_get_mission_list":
            var send_get_mission_list_result = new send_get_mission_list();
            return send_get_mission_list_result;
        case "send_ref_mission_list":
            var send_ref_mission_list_result = new send_ref_mission_list
            {
                mission_id = getint64(buf, ref temp), 
            };
            return send_ref_mission_list_result;
        case "send_get_battle_report":
            var send_get_battle_report_result = new send_get_battle_report
            {
                is_index = getbool(buf, ref temp), 
                battle_id = getint64(buf, ref temp), 
            };
            return send_get_battle_report_result;
        case "send_get_video_report":
            var send_get_video_report_result = new send_get_video_report
            {
                battle_id = getint64(buf, ref temp), 
            };
            return send_get_video_report_result;
        case "send_get_battle_report_list":
            var send_get_battle_report_list_result = new send_get_battle_report_list();
            return send_get_battle_report_list_result;
        case "send_report_share_battle":
            // battle_id then chat_sort as int16. send_send_chat_info reads its chat_sort as int8.
            var send_report_share_battle_result = new send_report_share_battle
            {
                battle_id = getint64(buf, ref temp), 
                chat_sort = getint16(buf, ref temp), 
            };
            return send_report_share_battle_result;
        case "send_report_peak_battle":
            var send_report_peak_battle_result = new send_report_peak_battle();
            return send_report_peak_battle_result;
        case "send_get_user_rig_list":
            var send_get_user_rig_list_result = new send_get_user_rig_list();
            return send_get_user_rig_list_result;
        case "send_up_user_rig_equip":
            var send_up_user_rig_equip_result = new send_up_user_rig_equip
            {
                user_rig_id = getint64(buf, ref temp), 
                posi = getint16(buf, ref temp), 
            };
            return send_up_user_rig_equip_result;
        case "send_up_rig_rank":
            var send_up_rig_rank_result = new send_up_rig_rank
            {
                user_rig_id = getint64(buf, ref temp), 
            };
            return send_up_rig_rank_result;
        case "send_update_formation":
            var send_update_formation_result = new send_update_formation
            {
                user_rig_id = getint64(buf, ref temp), 
                formation_id = getint32(buf, ref temp), 
            };
            return send_update_formation_result;
        case "send_rig_cabin_get_formation_list":
            var send_rig_cabin_get_formation_list_result = new send_rig_cabin_get_formation_list();
            return send_rig_cabin_get_formation_list_result;
        case "send_rig_cabin_ui_out":
            var send_rig_cabin_ui_out_result = new send_rig_cabin_ui_out
            {
                user_rig_id = getint64(buf, ref temp), 
            };
            return send_rig_cabin_ui_out_result;
        case "send_get_baptize_info":
            var send_get_baptize_info_result = new send_get_baptize_info
            {
                user_rig_id = getint64(buf, ref temp), 
            };
            return send_get_baptize_info_result;
        case "send_baptize_rig":
            var send_baptize_rig_result = new send_baptize_rig
            {
                user_rig_id = getint64(buf, ref temp), 
                type = getint8(buf, ref temp), 
            };
            return send_baptize_rig_result;
        case "send_lock_baptize":
            // user_rig_id, an int8 type, an int16 position, then is_lock.
            var send_lock_baptize_result = new send_lock_baptize
            {
                user_rig_id = getint64(buf, ref temp), 
                type = getint8(buf, ref temp), 
                position = getint16(buf, ref temp), 
                is_lock = getbool(buf, ref temp), 
            };
            return send_lock_baptize_result;
        case "send_save_baptize_rig":
            var send_save_baptize_rig_result = new send_save_baptize_rig();
            return send_save_baptize_rig_result;
        case "send_get_repair_rig_list":
            var send_get_repair_rig_list_result = new send_get_repair_rig_list();
            return send_get_repair_rig_list_result;
        case "send_repair_rig":
            var send_repair_rig_result = new send_repair_rig
            {
                user_rig_id = getint64(buf, ref temp), 
            };
            return send_repair_rig_result;
        case "send_over_repair_rig":
            var send_over_repair_rig_result = new send_over_repair_rig
            {
                user_rig_id = getint64(buf, ref temp), 
                is_money = getbool(buf, ref temp), 
            };
            return send_over_repair_rig_result;
        case "send_auto_repair":
            var send_auto_repair_result = new send_auto_repair
            {
                is_repair = getbool(buf, ref temp), 
            };
            return send_auto_repair_result;
        case "send_etie_repair_rig_line":
            var send_etie_repair_rig_line_result = new send_etie_repair_rig_line
            {
                is_money = getbool(buf, ref temp), 
            };
            return send_etie_repair_rig_line_result;
        case "send_repair_rig_ui_log_out":
            var send_repair_rig_ui_log_out_result = new send_repair_rig_ui_log_out();
            return send_repair_rig_ui_log_out_result;
        case "send_get_explore_info":
            var send_get_explore_info_result = new send_get_explore_info();
            return send_get_explore_info_result;
        case "send_receive_explore":
            var send_receive_explore_result = new send_receive_explore
            {
                area_id = getint8(buf, ref temp), 
                planet_id = getint32(buf, ref temp), 
            };
            return send_receive_explore_result;
        case "send_get_explore_planet_info":
            var send_get_explore_planet_info_result = new send_get_explore_planet_info
            {
                planet_id = getint32(buf, ref temp), 
            };
            return send_get_explore_planet_info_result;
        case "send_hero_root_list":
            var send_hero_root_list_result = new send_hero_root_list();
            return send_hero_root_list_result;
        case "send_update_hero_root":
            var send_update_hero_root_result = new send_update_hero_root();
            return send_update_hero_root_result;
        case "send_recruit_hero":
            var send_recruit_hero_result = new send_recruit_hero
            {
                id = getint64(buf, ref temp), 
            };
            return send_recruit_hero_result;
        case "send_get_shop_list":
            var send_get_shop_list_result = new send_get_shop_list();
            return send_get_shop_list_result;
        case "send_buy_shop":
            var send_buy_shop_result = new send_buy_shop
            {
                id = getint32(buf, ref temp), 
                num = getint16(buf, ref temp), 
            };
            return send_buy_shop_result;
        case "send_get_gift_list":
            var send_get_gift_list_result = new send_get_gift_list();
            return send_get_gift_list_result;
        case "send_get_frist_pay_goods_list":
            var send_get_frist_pay_goods_list_result = new send_get_frist_pay_goods_list();
            return send_get_frist_pay_goods_list_result;
        case "send_receive_frist_pay":
            var send_receive_frist_pay_result = new send_receive_frist_pay();
            return send_receive_frist_pay_result;
        case "send_get_planet_area_list":
            var send_get_planet_area_list_result = new send_get_planet_area_list();
            return send_get_planet_area_list_result;
        case "send_get_area_detailed_info":
            var send_get_area_detailed_info_result = new send_get_area_detailed_info
            {
                map_area_id = getint8(buf, ref temp), 
            };
            return send_get_area_detailed_info_result;
        case "send_get_fb_list":
            var send_get_fb_list_result = new send_get_fb_list();
            return send_get_fb_list_result;
        case "send_ref_fb_info":
            var send_ref_fb_info_result = new send_ref_fb_info();
            return send_ref_fb_info_result;
        case "send_buy_fb_num":
            var send_buy_fb_num_result = new send_buy_fb_num
            {
                fb_id = getint32(buf, ref temp), 
            };
            return send_buy_fb_num_result;
        case "send_create_guild":
            // guild_name and info are strings separated by an int16 icon and an int8 condition.
            var send_create_guild_result = new send_create_guild
            {
                guild_name = getstring(buf, ref temp), 
                guild_icon = getint16(buf, ref temp), 
                condition = getint8(buf, ref temp), 
                info = getstring(buf, ref temp), 
            };
            return send_create_guild_result;
        case "send_get_guild_list":
            var send_get_guild_list_result = new send_get_guild_list();
            return send_get_guild_list_result;
        case "send_app_join_guild":
            var send_app_join_guild_result = new send_app_join_guild
            {
                user_guild_id = getint64(buf, ref temp), 
            };
            return send_app_join_guild_result;
        case "send_get_guild_info":
            var send_get_guild_info_result = new send_get_guild_info();
            return send_get_guild_info_result;
        case "send_get_user_guild_app_list":
            var send_get_user_guild_app_list_result = new send_get_user_guild_app_list();
            return send_get_user_guild_app_list_result;
        case "send_update_user_guild_app":
            // An int64 application id and an isok bool.
            var send_update_user_guild_app_result = new send_update_user_guild_app
            {
                user_guild_appid = getint64(buf, ref temp), 
                isok = getbool(buf, ref temp), 
            };
            return send_update_user_guild_app_result;
        case "send_update_guild_info":
            var send_update_guild_info_result = new send_update_guild_info
            {
                info = getstring(buf, ref temp), 
                condition = getint8(buf, ref temp), 
                limit_lv = getint16(buf, ref temp), 
                icon_id = getint16(buf, ref temp), 
            };
            return send_update_guild_info_result;
        case "send_update_guild_post":
            var send_update_guild_post_result = new send_update_guild_post
            {
                user_id = getint64(buf, ref temp), 
                type = getint8(buf, ref temp), 
            };
            return send_update_guild_post_result;
        case "send_quit_guild":
            var send_quit_guild_result = new send_quit_guild();
            return send_quit_guild_result;
        case "send_ref_guild_member_list":
            var send_ref_guild_member_list_result = new send_ref_guild_member_list();
            return send_ref_guild_member_list_result;
        case "send_guild_report_list":
            var send_guild_report_list_result = new send_guild_report_list();
            return send_guild_report_list_result;
        case "send_guild_shop_list":
            var send_guild_shop_list_result = new send_guild_shop_list();
            return send_guild_shop_list_result;
        case "send_guild_buy_shop":
            var send_guild_buy_shop_result = new send_guild_buy_shop
            {
                id = getint32(buf, ref temp), 
                num = getint16(buf, ref temp), 
            };
            return send_guild_buy_shop_result;
        case "send_get_exchange_list":
            var send_get_exchange_list_result = new send_get_exchange_list();
            return send_get_exchange_list_result;
        case "send_guild_exchange_goods":
            var send_guild_exchange_goods_result = new send_guild_exchange_goods
            {
                id = getint32(buf, ref temp), 
                num = getint16(buf, ref temp), 
            };
            return send_guild_exchange_goods_result;
        case "send_guild_donate":
            var send_guild_donate_result = new send_guild_donate
            {
                game_money = getint32(buf, ref temp), 
            };
            return send_guild_donate_result;
        case "send_get_use_icon_list":
            var send_get_use_icon_list_result = new send_get_use_icon_list();
            return send_get_use_icon_list_result;
        case "send_guild_close":
            var send_guild_close_result = new send_guild_close();
            return send_guild_close_result;
        case "send_ref_guild_log_list":
            var send_ref_guild_log_list_result = new send_ref_guild_log_list();
            return send_ref_guild_log_list_result;
        case "send_get_chat_list":
            var send_get_chat_list_result = new send_get_chat_list();
            return send_get_chat_list_result;
        case "send_send_chat_info":
            // content, an int8 chat_sort, then battle_id.
            var send_send_chat_info_result = new send_send_chat_info
            {
                content = getstring(buf, ref temp), 
                chat_sort = getint8(buf, ref temp), 
                battle_id = getint64(buf, ref temp), 
            };
            return send_send_chat_info_result;
        case "send_get_mail_list":
            var send_get_mail_list_result = new send_get_mail_list();
            return send_get_mail_list_result;
        case "send_receive_mail_goods":
            var send_receive_mail_goods_result = new send_receive_mail_goods
            {
                user_mail_id = getint64(buf, ref temp), 
            };
            return send_receive_mail_goods_result;
        case "send_mail_ui_delete":
            var send_mail_ui_delete_result = new send_mail_ui_delete
            {
                user_mail_id = getint64(buf, ref temp), 
            };
            return send_mail_ui_delete_result;
        case "send_get_friend_list":
            var send_get_friend_list_result = new send_get_friend_list();
            return send_get_friend_list_result;
        case "send_add_friend":
            // Fields from here on are assigned statement by statement. This reads in the same
            // order as an initializer would: user_id, then type, then state.
            var send_add_friend_result = new send_add_friend();
            send_add_friend_result.user_id = getint64(buf, ref temp);
            send_add_friend_result.type = getint8(buf, ref temp);
            send_add_friend_result.state = getint8(buf, ref temp);
            return send_add_friend_result;
        case "send_get_private_chat_info":
            // One int64 user id.
            var send_get_private_chat_info_result = new send_get_private_chat_info();
            send_get_private_chat_info_result.user_id = getint64(buf, ref temp);
            return send_get_private_chat_info_result;
        case "send_out_private_chat":
            var send_out_private_chat_result = new send_out_private_chat();
            return send_out_private_chat_result;
        case "send_search_user_list":
            var send_search_user_list_result = new send_search_user_list();
            send_search_user_list_result.name = getstring(buf, ref temp);
            return send_search_user_list_result;
        case "send_private_chat":
            var send_private_chat_result = new send_private_chat();
            send_private_chat_result.user_id = getint64(buf, ref temp);
            send_private_chat_result.content = getstring(buf, ref temp);
            return send_private_chat_result;
        case "send_agree_user_friend_ask":
            var send_agree_user_friend_ask_result = new send_agree_user_friend_ask();
            send_agree_user_friend_ask_result.t_user_id = getint64(buf, ref temp);
            send_agree_user_friend_ask_result.is_ok = getbool(buf, ref temp);
            return send_agree_user_friend_ask_result;
        case "send_get_activity_day_info":
            var send_get_activity_day_info_result = new send_get_activity_day_info();
            return send_get_activity_day_info_result;
        case "send_activity_receive_day":
            var send_activity_receive_day_result = new send_activity_receive_day();
            return send_activity_receive_day_result;
        case "send_use_code":
            // A single code string.
            var send_use_code_result = new send_use_code();
            send_use_code_result.code = getstring(buf, ref temp);
            return send_use_code_result;
        case "send_sell_goods":
            var send_sell_goods_result = new send_sell_goods();
            send_sell_goods_result.user_bag_id = getint64(buf, ref temp);
            send_sell_goods_result.num = getint32(buf, ref temp);
            return send_sell_goods_result;
        case "send_use_goods":
            var send_use_goods_result = new send_use_goods();
            send_use_goods_result.user_bag_id = getint64(buf, ref temp);
            send_use_goods_result.num = getint32(buf, ref temp);
            return send_use_goods_result;
        case "send_map_ui_probe":
            // id, an int16 map_sort_id, then is_money.
            var send_map_ui_probe_result = new send_map_ui_probe();
            send_map_ui_probe_result.id = getint64(buf, ref temp);
            send_map_ui_probe_result.map_sort_id = getint16(buf, ref temp);
            send_map_ui_probe_result.is_money = getbool(buf, ref temp);
            return send_map_ui_probe_result;
        case "send_map_ui_probe_map_info":
            var send_map_ui_probe_map_info_result = new send_map_ui_probe_map_info();
            send_map_ui_probe_map_info_result.id = getint64(buf, ref temp);
            send_map_ui_probe_map_info_result.map_sort_id = getint16(buf, ref temp);
            return send_map_ui_probe_map_info_result;
        case "send_now_new_guide":
            // step as int32 and step_sort as int8. send_story_lib_now_new_guide reads its
            // step_sort as int16.
            var send_now_new_guide_result = new send_now_new_guide();
            send_now_new_guide_result.step = getint32(buf, ref temp);
            send_now_new_guide_result.step_sort = getint8(buf, ref temp);
            send_now_new_guide_result.battle_id = getint64(buf, ref temp);
            return send_now_new_guide_result;
        case "send_get_vip_info":
            var send_get_vip_info_result = new send_get_vip_info();
            return send_get_vip_info_result;
        case "send_re_vip_goods":
            var send_re_vip_goods_result = new send_re_vip_goods();
            send_re_vip_goods_result.vip_lv = getint16(buf, ref temp);
            return send_re_vip_goods_result;
        case "send_task_navigate_list":
            var send_task_navigate_list_result = new send_task_navigate_list();
            return send_task_navigate_list_result;
        case "send_day_pay_goods":
            var send_day_pay_goods_result = new send_day_pay_goods();
            return send_day_pay_goods_result;
        case "send_pay_moeny":
            var send_pay_moeny_result = new send_pay_moeny();
            send_pay_moeny_result.pay_game_id = getint32(buf, ref temp);
            return send_pay_moeny_result;
        case "send_guild_ask":
            var send_guild_ask_result = new send_guild_ask();
            send_guild_ask_result.t_user_id = getint64(buf, ref temp);
            return send_guild_ask_result;
        case "send_map_res_data_get_mine_info":
            var send_map_res_data_get_mine_info_result = new send_map_res_data_get_mine_info();
            send_map_res_data_get_mine_info_result.map_id = getint64(buf, ref temp);
            return send_map_res_data_get_mine_info_result;
        case "send_map_res_data_return_team":
            var send_map_res_data_return_team_result = new send_map_res_data_return_team();
            send_map_res_data_return_team_result.mission_id = getint64(buf, ref temp);
            return send_map_res_data_return_team_result;
        case "send_map_res_data_get_team_list":
            var send_map_res_data_get_team_list_result = new send_map_res_data_get_team_list();
            send_map_res_data_get_team_list_result.mission_id = getint64(buf, ref temp);
            return send_map_res_data_get_team_list_result;
        case "send_map_res_data_log_out":
            var send_map_res_data_log_out_result = new send_map_res_data_log_out();
            return send_map_res_data_log_out_result;
        case "send_map_res_data_get_res_num":
            var send_map_res_data_get_res_num_result = new send_map_res_data_get_res_num();
            send_map_res_data_get_res_num_result.map_id = getint64(buf, ref temp);
            return send_map_res_data_get_res_num_result;
        case "send_come_back_fast":
            var send_come_back_fast_result = new send_come_back_fast();
            send_come_back_fast_result.mission_id = getint64(buf, ref temp);
            return send_come_back_fast_result;
        case "send_get_stargate_list":
            var send_get_stargate_list_result = new send_get_stargate_list();
            return send_get_stargate_list_result;
        case "send_get_star_goods":
            var send_get_star_goods_result = new send_get_star_goods();
            return send_get_star_goods_result;
        case "send_get_map_event_info":
            var send_get_map_event_info_result = new send_get_map_event_info();
            send_get_map_event_info_result.map_id = getint64(buf, ref temp);
            return send_get_map_event_info_result;
        case "send_get_expedition_info":
            var send_get_expedition_info_result = new send_get_expedition_info();
            return send_get_expedition_info_result;
        case "send_update_expedition":
            var send_update_expedition_result = new send_update_expedition();
            return send_update_expedition_result;
        case "send_expedition_receive_goods":
            var send_expedition_receive_goods_result = new send_expedition_receive_goods();
            send_expedition_receive_goods_result.position = getint32(buf, ref temp);
            return send_expedition_receive_goods_result;
        case "send_expedtiion_receive_goods_box":
            var send_expedtiion_receive_goods_box_result = new send_expedtiion_receive_goods_box();
            return send_expedtiion_receive_goods_box_result;
        case "send_get_mystery_shop_list":
            var send_get_mystery_shop_list_result = new send_get_mystery_shop_list();
            return send_get_mystery_shop_list_result;
        case "send_mystery_buy_shop":
            var send_mystery_buy_shop_result = new send_mystery_buy_shop();
            send_mystery_buy_shop_result.shop_id = getint64(buf, ref temp);
            return send_mystery_buy_shop_result;
        case "send_ref_shop_mystery":
            var send_ref_shop_mystery_result = new send_ref_shop_mystery();
            return send_ref_shop_mystery_result;
        case "send_get_cargo_info":
            var send_get_cargo_info_result = new send_get_cargo_info();
            return send_get_cargo_info_result;
        case "send_buy_cargo":
            var send_buy_cargo_result = new send_buy_cargo();
            return send_buy_cargo_result;
        case "send_get_arean_info":
            var send_get_arean_info_result = new send_get_arean_info();
            return send_get_arean_info_result;
        case "send_arean_lib_receive_goods":
            var send_arean_lib_receive_goods_result = new send_arean_lib_receive_goods();
            return send_arean_lib_receive_goods_result;
        case "send_arean_lib_get_rank_list":
            var send_arean_lib_get_rank_list_result = new send_arean_lib_get_rank_list();
            return send_arean_lib_get_rank_list_result;
        case "send_set_arean":
            // A request made only of a hero id list.
            var send_set_arean_result = new send_set_arean();
            // hero_id_list via "int64" gives List<long>. An empty list still consumes whatever
            // getlist reads to learn there are no elements.
            send_set_arean_result.hero_id_list = getlist<long>("int64", buf, ref temp);
            return send_set_arean_result;
        case "send_buy_arean_num":
            var send_buy_arean_num_result = new send_buy_arean_num();
            return send_buy_arean_num_result;
        case "send_get_hero_famous_info":
            var send_get_hero_famous_info_result = new send_get_hero_famous_info();
            send_get_hero_famous_info_result.hero_id = getint32(buf, ref temp);
            return send_get_hero_famous_info_result;
        case "send_recruito_famous":
            var send_recruito_famous_result = new send_recruito_famous();
            send_recruito_famous_result.hero_id = getint32(buf, ref temp);
            return send_recruito_famous_result;
        case "send_hero_famous_lib_send_item":
            var send_hero_famous_lib_send_item_result = new send_hero_famous_lib_send_item();
            send_hero_famous_lib_send_item_result.hero_id = getint32(buf, ref temp);
            send_hero_famous_lib_send_item_result.item_id = getint32(buf, ref temp);
            return send_hero_famous_lib_send_item_result;
        case "send_get_hero_famous_list":
            var send_get_hero_famous_list_result = new send_get_hero_famous_list();
            return send_get_hero_famous_list_result;
        case "send_buy_atk_hero_famous":
            var send_buy_atk_hero_famous_result = new send_buy_atk_hero_famous();
            // hero_id_str is a single string.
            send_buy_atk_hero_famous_result.hero_id_str = getstring(buf, ref temp);
            return send_buy_atk_hero_famous_result;
        case "send_get_build_task_list":
            var send_get_build_task_list_result = new send_get_build_task_list();
            send_get_build_task_list_result.task_type = getint8(buf, ref temp);
            return send_get_build_task_list_result;
        case "send_build_lib_receive_goods":
            var send_build_lib_receive_goods_result = new send_build_lib_receive_goods();
            send_build_lib_receive_goods_result.task_id = getint32(buf, ref temp);
            return send_build_lib_receive_goods_result;
        case "send_build_lib_begion_task":
            var send_build_lib_begion_task_result = new send_build_lib_begion_task();
            send_build_lib_begion_task_result.task_id = getint32(buf, ref temp);
            return send_build_lib_begion_task_result;
        case "send_ref_money_build_task":
            var send_ref_money_build_task_result = new send_ref_money_build_task();
            send_ref_money_build_task_result.task_type = getint8(buf, ref temp);
            return send_ref_money_build_task_result;
        case "send_buy_task_type":
            var send_buy_task_type_result = new send_buy_task_type();
            send_buy_task_type_result.task_type_id = getint8(buf, ref temp);
            return send_buy_task_type_result;
        case "send_get_chapter_info":
            var send_get_chapter_info_result = new send_get_chapter_info();
            send_get_chapter_info_result.chapter_id = getint32(buf, ref temp);
            send_get_chapter_info_result.is_elite = getbool(buf, ref temp);
            return send_get_chapter_info_result;
        case "send_receive_chapter":
            var send_receive_chapter_result = new send_receive_chapter();
            send_receive_chapter_result.chapter_id = getint32(buf, ref temp);
            send_receive_chapter_result.is_elite = getbool(buf, ref temp);
            return send_receive_chapter_result;
        case "send_get_up_lv_info":
            var send_get_up_lv_info_result = new send_get_up_lv_info();
            return send_get_up_lv_info_result;
        case "send_story_lib_now_new_guide":
            // Same field names as send_now_new_guide but with step_sort as int16. The two layouts
            // differ by that field's width.
            var send_story_lib_now_new_guide_result = new send_story_lib_now_new_guide();
            send_story_lib_now_new_guide_result.step = getint32(buf, ref temp);
            send_story_lib_now_new_guide_result.step_sort = getint16(buf, ref temp);
            send_story_lib_now_new_guide_result.battle_id = getint64(buf, ref temp);
            return send_story_lib_now_new_guide_result;
        case "send_get_activity_type_list":
            var send_get_activity_type_list_result = new send_get_activity_type_list();
            return send_get_activity_type_list_result;
        case "send_get_activity_list":
            var send_get_activity_list_result = new send_get_activity_list();
            send_get_activity_list_result.activity_type_id = getint32(buf, ref temp);
            return send_get_activity_list_result;
        case "send_activity_data_receive_goods":
            var send_activity_data_receive_goods_result = new send_activity_data_receive_goods();
            send_activity_data_receive_goods_result.activity_type_id = getint32(buf, ref temp);
            send_activity_data_receive_goods_result.activity_list_id = getint32(buf, ref temp);
            return send_activity_data_receive_goods_result;
        case "send_activity_data_buy_shop":
            var send_activity_data_buy_shop_result = new send_activity_data_buy_shop();
            send_activity_data_buy_shop_result.activity_type_id = getint32(buf, ref temp);
            send_activity_data_buy_shop_result.activity_list_id = getint32(buf, ref temp);
            return send_activity_data_buy_shop_result;
        case "send_rec_lib_get_activity_rec_info":
            var send_rec_lib_get_activity_rec_info_result = new send_rec_lib_get_activity_rec_info();
            return send_rec_lib_get_activity_rec_info_result;
        case "send_rec_lib_user_rec":
            var send_rec_lib_user_rec_result = new send_rec_lib_user_rec();
            return send_rec_lib_user_rec_result;
        case "send_repair_rec":
            var send_repair_rec_result = new send_repair_rec();
            send_repair_rec_result.week_day = getint8(buf, ref temp);
            return send_repair_rec_result;
        case "send_get_city_pic_list":
            var send_get_city_pic_list_result = new send_get_city_pic_list();
            return send_get_city_pic_list_result;
        case "send_change_city_pic":
            var send_change_city_pic_result = new send_change_city_pic();
            send_change_city_pic_result.goods_id = getint32(buf, ref temp);
            return send_change_city_pic_result;
        case "send_update_account":
            // Three strings and two int32 values interleaved: new_acc_id, new_pwd, plat, tel,
            // code.
            var send_update_account_result = new send_update_account();
            send_update_account_result.new_acc_id = getstring(buf, ref temp);
            send_update_account_result.new_pwd = getstring(buf, ref temp);
            send_update_account_result.plat = getint32(buf, ref temp);
            send_update_account_result.tel = getstring(buf, ref temp);
            send_update_account_result.code = getint32(buf, ref temp);
            return send_update_account_result;
        case "send_stargate_lib_get_open_list":
            var send_stargate_lib_get_open_list_result = new send_stargate_lib_get_open_list();
            return send_stargate_lib_get_open_list_result;
        case "send_stargate_lib_get_user_list":
            var send_stargate_lib_get_user_list_result = new send_stargate_lib_get_user_list();
            send_stargate_lib_get_user_list_result.plant_id = getint64(buf, ref temp);
            return send_stargate_lib_get_user_list_result;
        case "send_ys_lib_lock_equip":
            var send_ys_lib_lock_equip_result = new send_ys_lib_lock_equip();
            send_ys_lib_lock_equip_result.position = getint16(buf, ref temp);
            send_ys_lib_lock_equip_result.equip_id = getint32(buf, ref temp);
            return send_ys_lib_lock_equip_result;
        case "send_ys_lib_get_replace_info":
            var send_ys_lib_get_replace_info_result = new send_ys_lib_get_replace_info();
            send_ys_lib_get_replace_info_result.position = getint16(buf, ref temp);
            return send_ys_lib_get_replace_info_result;
        case "send_get_rank_info":
            var send_get_rank_info_result = new send_get_rank_info();
            return send_get_rank_info_result;
        case "send_get_guild_rank_info":
            var send_get_guild_rank_info_result = new send_get_guild_rank_info();
            return send_get_guild_rank_info_result;
        case "send_get_buy_res_info":
            var send_get_buy_res_info_result = new send_get_buy_res_info();
            return send_get_buy_res_info_result;
        case "send_buy_res":
            var send_buy_res_result = new send_buy_res();
            send_buy_res_result.goods_sort_id = getint8(buf, ref temp);
            return send_buy_res_result;
        case "send_get_battlefort_list":
            var send_get_battlefort_list_result = new send_get_battlefort_list();
            send_get_battlefort_list_result.is_index = getbool(buf, ref temp);
            return send_get_battlefort_list_result;
        case "send_battle_fort_lib_get_user_list":
            var send_battle_fort_lib_get_user_list_result = new send_battle_fort_lib_get_user_list();
            send_battle_fort_lib_get_user_list_result.is_index = getbool(buf, ref temp);
            send_battle_fort_lib_get_user_list_result.battle_fort_id = getint32(buf, ref temp);
            return send_battle_fort_lib_get_user_list_result;
        case "send_battle_fort_lib_log_out":
            var send_battle_fort_lib_log_out_result = new send_battle_fort_lib_log_out();
            send_battle_fort_lib_log_out_result.is_index = getbool(buf, ref temp);
            return send_battle_fort_lib_log_out_result;
        case "send_get_battle_fort_power":
            var send_get_battle_fort_power_result = new send_get_battle_fort_power();
            send_get_battle_fort_power_result.is_index = getbool(buf, ref temp);
            return send_get_battle_fort_power_result;
        case "send_get_month_list":
            var send_get_month_list_result = new send_get_month_list();
            return send_get_month_list_result;
        case "send_receive_month_goods":
            var send_receive_month_goods_result = new send_receive_month_goods();
            send_receive_month_goods_result.shop_id = getint32(buf, ref temp);
            return send_receive_month_goods_result;
        case "send_get_formation_list":
            var send_get_formation_list_result = new send_get_formation_list();
            return send_get_formation_list_result;
        case "send_up_formation":
            var send_up_formation_result = new send_up_formation();
            send_up_formation_result.formation_id = getint32(buf, ref temp);
            return send_up_formation_result;
        case "send_guild_lib_get_fb_info":
            var send_guild_lib_get_fb_info_result = new send_guild_lib_get_fb_info();
            return send_guild_lib_get_fb_info_result;
        case "send_guild_lib_log_out":
            var send_guild_lib_log_out_result = new send_guild_lib_log_out();
            return send_guild_lib_log_out_result;
        case "send_mystery_lib_get_mystery_info":
            var send_mystery_lib_get_mystery_info_result = new send_mystery_lib_get_mystery_info();
            return send_mystery_lib_get_mystery_info_result;
        case "send_mystery_lib_cancel_match":
            var send_mystery_lib_cancel_match_result = new send_mystery_lib_cancel_match();
            return send_mystery_lib_cancel_match_result;
        case "send_mystery_lib_get_go_on_mystery_info":
            var send_mystery_lib_get_go_on_mystery_info_result = new send_mystery_lib_get_go_on_mystery_info();
            return send_mystery_lib_get_go_on_mystery_info_result;
        case "send_mystery_lib_repair_rig":
            var send_mystery_lib_repair_rig_result = new send_mystery_lib_repair_rig();
            return send_mystery_lib_repair_rig_result;
        case "send_mystery_lib_ref_user_list":
            var send_mystery_lib_ref_user_list_result = new send_mystery_lib_ref_user_list();
            return send_mystery_lib_ref_user_list_result;
        case "send_mystery_lib_get_user_info":
            var send_mystery_lib_get_user_info_result = new send_mystery_lib_get_user_info();
            send_mystery_lib_get_user_info_result.user_id = getint64(buf, ref temp);
            return send_mystery_lib_get_user_info_result;
        case "send_mystery_lib_go_on_walk":
            var send_mystery_lib_go_on_walk_result = new send_mystery_lib_go_on_walk();
            send_mystery_lib_go_on_walk_result.position = getint32(buf, ref temp);
            return send_mystery_lib_go_on_walk_result;
        case "send_index_fort_lib_get_index_fort_info":
            var send_index_fort_lib_get_index_fort_info_result = new send_index_fort_lib_get_index_fort_info();
            return send_index_fort_lib_get_index_fort_info_result;
        case "send_index_fort_lib_buy_user_team":
            var send_index_fort_lib_buy_user_team_result = new send_index_fort_lib_buy_user_team();
            send_index_fort_lib_buy_user_team_result.team_id = getint32(buf, ref temp);
            return send_index_fort_lib_buy_user_team_result;
        case "send_index_fort_lib_buy_fort_team":
            var send_index_fort_lib_buy_fort_team_result = new send_index_fort_lib_buy_fort_team();
            send_index_fort_lib_buy_fort_team_result.team_id = getint32(buf, ref temp);
            send_index_fort_lib_buy_fort_team_result.index_fort_id = getint32(buf, ref temp);
            return send_index_fort_lib_buy_fort_team_result;
        case "send_index_fort_lib_get_my_index_info":
            var send_index_fort_lib_get_my_index_info_result = new send_index_fort_lib_get_my_index_info();
            return send_index_fort_lib_get_my_index_info_result;
        case "send_index_fort_lib_get_buy_user_team_list":
            var send_index_fort_lib_get_buy_user_team_list_result = new send_index_fort_lib_get_buy_user_team_list();
            return send_index_fort_lib_get_buy_user_team_list_result;
        case "send_index_fort_lib_get_buy_index_team_list":
            var send_index_fort_lib_get_buy_index_team_list_result = new send_index_fort_lib_get_buy_index_team_list();
            return send_index_fort_lib_get_buy_index_team_list_result;
        case "send_index_fort_lib_repair_team":
            var send_index_fort_lib_repair_team_result = new send_index_fort_lib_repair_team();
            return send_index_fort_lib_repair_team_result;
        case "send_index_fort_lib_over_repair_rig":
            var send_index_fort_lib_over_repair_rig_result = new send_index_fort_lib_over_repair_rig();
            send_index_fort_lib_over_repair_rig_result.is_money = getbool(buf, ref temp);
            return send_index_fort_lib_over_repair_rig_result;
        case "send_index_fort_lib_get_index_fort_shop":
            var send_index_fort_lib_get_index_fort_shop_result = new send_index_fort_lib_get_index_fort_shop();
            return send_index_fort_lib_get_index_fort_shop_result;
        case "send_index_fort_lib_exchange_index_fort":
            var send_index_fort_lib_exchange_index_fort_result = new send_index_fort_lib_exchange_index_fort();
            send_index_fort_lib_exchange_index_fort_result.shop_id = getint32(buf, ref temp);
            send_index_fort_lib_exchange_index_fort_result.num = getint32(buf, ref temp);
            return send_index_fort_lib_exchange_index_fort_result;
        case "send_index_fort_lib_index_recall":
            var send_index_fort_lib_index_recall_result = new send_index_fort_lib_index_recall();
            return send_index_fort_lib_index_recall_result;
        case "send_index_fort_lib_atk_battle_fort":
            var send_index_fort_lib_atk_battle_fort_result = new send_index_fort_lib_atk_battle_fort();
            send_index_fort_lib_atk_battle_fort_result.index_fort_id = getint32(buf, ref temp);
            send_index_fort_lib_atk_battle_fort_result.is_ask = getbool(buf, ref temp);
            return send_index_fort_lib_atk_battle_fort_result;
        case "send_index_fort_lib_move_fort":
            var send_index_fort_lib_move_fort_result = new send_index_fort_lib_move_fort();
            send_index_fort_lib_move_fort_result.index_fort_id = getint32(buf, ref temp);
            send_index_fort_lib_move_fort_result.is_ask = getbool(buf, ref temp);
            return send_index_fort_lib_move_fort_result;
        case "send_index_fort_lib_get_index_fort_list":
            // Two int32 coordinates and a string, map_list_str, which closes the request.
            var send_index_fort_lib_get_index_fort_list_result = new send_index_fort_lib_get_index_fort_list();
            send_index_fort_lib_get_index_fort_list_result.x = getint32(buf, ref temp);
            send_index_fort_lib_get_index_fort_list_result.y = getint32(buf, ref temp);
            send_index_fort_lib_get_index_fort_list_result.map_list_str = getstring(buf, ref temp);
            return send_index_fort_lib_get_index_fort_list_result;
        case "send_index_fort_lib_look_index_info":
            var send_index_fort_lib_look_index_info_result = new send_index_fort_lib_look_index_info();
            send_index_fort_lib_look_index_info_result.index_fort_id = getint32(buf, ref temp);
            return send_index_fort_lib_look_index_info_result;
        case "send_index_fort_lib_get_move_team":
            var send_index_fort_lib_get_move_team_result = new send_index_fort_lib_get_move_team();
            send_index_fort_lib_get_move_team_result.mission_id = getint64(buf, ref temp);
            return send_index_fort_lib_get_move_team_result;
        case "send_index_fort_lib_get_guild_info":
            var send_index_fort_lib_get_guild_info_result = new send_index_fort_lib_get_guild_info();
            return send_index_fort_lib_get_guild_info_result;
        case "send_index_fort_lib_get_index_fort_list_all":
            var send_index_fort_lib_get_index_fort_list_all_result = new send_index_fort_lib_get_index_fort_list_all();
            return send_index_fort_lib_get_index_fort_list_all_result;
        case "send_get_user_guild_task_list":
            var send_get_user_guild_task_list_result = new send_get_user_guild_task_list();
            return send_get_user_guild_task_list_result;
        case "send_get_guild_task_reward":
            var send_get_guild_task_reward_result = new send_get_guild_task_reward();
            return send_get_guild_task_reward_result;
        case "send_accept_guild_task":
            var send_accept_guild_task_result = new send_accept_guild_task();
            send_accept_guild_task_result.task_id = getint32(buf, ref temp);
            return send_accept_guild_task_result;
        case "send_receive_guild_task":
            var send_receive_guild_task_result = new send_receive_guild_task();
            send_receive_guild_task_result.task_id = getint32(buf, ref temp);
            return send_receive_guild_task_result;
        case "send_receive_guild_goods":
            var send_receive_guild_goods_result = new send_receive_guild_goods();
            return send_receive_guild_goods_result;
        case "send_cancel_guild_task":
            var send_cancel_guild_task_result = new send_cancel_guild_task();
            send_cancel_guild_task_result.task_id = getint32(buf, ref temp);
            return send_cancel_guild_task_result;
        case "send_out_guild_task":
            var send_out_guild_task_result = new send_out_guild_task();
            return send_out_guild_task_result;
        case "send_get_user_score_list":
            var send_get_user_score_list_result = new send_get_user_score_list();
            return send_get_user_score_list_result;
        case "send_get_guild_planet_list":
            var send_get_guild_planet_list_result = new send_get_guild_planet_list();
            send_get_guild_planet_list_result.state = getint8(buf, ref temp);
            return send_get_guild_planet_list_result;
        case "send_update_planet_pro":
            var send_update_planet_pro_result = new send_update_planet_pro();
            send_update_planet_pro_result.plant_id = getint32(buf, ref temp);
            send_update_planet_pro_result.pro = getint32(buf, ref temp);
            return send_update_planet_pro_result;
        case "send_get_guild_member_list":
            var send_get_guild_member_list_result = new send_get_guild_member_list();
            return send_get_guild_member_list_result;
        case "send_set_planet_governor":
            var send_set_planet_governor_result = new send_set_planet_governor();
            send_set_planet_governor_result.plant_id = getint32(buf, ref temp);
            send_set_planet_governor_result.user_id = getint64(buf, ref temp);
            return send_set_planet_governor_result;
        case "send_update_planet_pass":
            var send_update_planet_pass_result = new send_update_planet_pass();
            send_update_planet_pass_result.plant_id = getint32(buf, ref temp);
            send_update_planet_pass_result.is_no_pass = getbool(buf, ref temp);
            return send_update_planet_pass_result;
        case "send_get_record_posi_list":
            var send_get_record_posi_list_result = new send_get_record_posi_list();
            return send_get_record_posi_list_result;
        case "send_edit_record_posi":
            // A record plus two bools.
            var send_edit_record_posi_result = new send_edit_record_posi();
            // record_posi_info comes first. is_edit and is_del follow its strings, so their
            // offsets depend on the nested record.
            var send_edit_record_posi_record_posi_info_result = getobj("proto_record_posi_info", buf, ref temp);
			send_edit_record_posi_result.record_posi_info = send_edit_record_posi_record_posi_info_result==null?null:(proto_record_posi_info)send_edit_record_posi_record_posi_info_result;
            send_edit_record_posi_result.is_edit = getbool(buf, ref temp);
            send_edit_record_posi_result.is_del = getbool(buf, ref temp);
            return send_edit_record_posi_result;
        case "send_get_user_pic":
            var send_get_user_pic_result = new send_get_user_pic();
            return send_get_user_pic_result;
        case "send_update_user_pic":
            var send_update_user_pic_result = new send_update_user_pic();
            send_update_user_pic_result.head_pic_id = getint32(buf, ref temp);
            return send_update_user_pic_result;
        case "send_get_user_prestige_list":
            var send_get_user_prestige_list_result = new send_get_user_prestige_list();
            return send_get_user_prestige_list_result;
        case "send_receive_prestige":
            var send_receive_prestige_result = new send_receive_prestige();
            send_receive_prestige_result.map_area_id = getint8(buf, ref temp);
            return send_receive_prestige_result;
        case "send_get_city_def":
            var send_get_city_def_result = new send_get_city_def();
            return send_get_city_def_result;
        case "send_set_city_def":
            // A request made only of a hero id list, via "int64".
            var send_set_city_def_result = new send_set_city_def();
            send_set_city_def_result.hero_id_list = getlist<long>("int64", buf, ref temp);
            return send_set_city_def_result;
        case "send_get_word_task_list":
            var send_get_word_task_list_result = new send_get_word_task_list();
            return send_get_word_task_list_result;
        case "send_get_word_task_rank_list":
            var send_get_word_task_rank_list_result = new send_get_word_task_rank_list();
            send_get_word_task_rank_list_result.task_id = getint32(buf, ref temp);
            return send_get_word_task_rank_list_result;
        case "send_ref_user_info":
            var send_ref_user_info_result = new send_ref_user_info();
            send_ref_user_info_result.goods_sort_id = getint8(buf, ref temp);
            return send_ref_user_info_result;
        case "send_get_bag_list":
            var send_get_bag_list_result = new send_get_bag_list();
            return send_get_bag_list_result;
        case "send_ref_user_bag":
            var send_ref_user_bag_result = new send_ref_user_bag();
            return send_ref_user_bag_result;
        case "send_heart_beat":
            var send_heart_beat_result = new send_heart_beat();
            return send_heart_beat_result;
        case "send_map_ui_get_city_list":
            var send_map_ui_get_city_list_result = new send_map_ui_get_city_list();
            send_map_ui_get_city_list_result.map_area_id = getint8(buf, ref temp);
            return send_map_ui_get_city_list_result;
        case "send_guild_invite":
            var send_guild_invite_result = new send_guild_invite();
            send_guild_invite_result.user_id = getint64(buf, ref temp);
            return send_guild_invite_result;
        case "send_agree_guild_invite":
            var send_agree_guild_invite_result = new send_agree_guild_invite();
            send_agree_guild_invite_result.user_guild_id = getint64(buf, ref temp);
            return send_agree_guild_invite_result;
        case "send_world_chat":
            var send_world_chat_result = new send_world_chat();
            return send_world_chat_result;
        case "send_re_call":
            var send_re_call_result = new send_re_call();
            send_re_call_result.mission_id = getint64(buf, ref temp);
            return send_re_call_result;
        case "send_reconnection":
            // user_id, time_rub and an int8 map_area_id.
            var send_reconnection_result = new send_reconnection();
            send_reconnection_result.user_id = getint64(buf, ref temp);
            send_reconnection_result.time_rub = getint64(buf, ref temp);
            send_reconnection_result.map_area_id = getint8(buf, ref temp);
            return send_reconnection_result;
        case "send_update_user_name":
            var send_update_user_name_result = new send_update_user_name();
            send_update_user_name_result.user_name = getstring(buf, ref temp);
            return send_update_user_name_result;
        case "send_client_result":
            // An int64 followed by two strings, payload and transaction_id.
            var send_client_result_result = new send_client_result();
            send_client_result_result.user_pay_id = getint64(buf, ref temp);
            send_client_result_result.payload = getstring(buf, ref temp);
            send_client_result_result.transaction_id = getstring(buf, ref temp);
            return send_client_result_result;
        case "send_add_speed_move":
            var send_add_speed_move_result = new send_add_speed_move();
            send_add_speed_move_result.mission_id = getint64(buf, ref temp);
            send_add_speed_move_result.item_id = getint32(buf, ref temp);
            return send_add_speed_move_result;
        case "send_user_set":
            // The request carries only the optional settings record.
            var send_user_set_result = new send_user_set();
            // set_info is decoded through the proto_set_info case, including its nine bools and
            // active list.
            var send_user_set_set_info_result = getobj("proto_set_info", buf, ref temp);
			send_user_set_result.set_info = send_user_set_set_info_result==null?null:(proto_set_info)send_user_set_set_info_result;
            return send_user_set_result;
        case "send_get_shop_rebate":
            var send_get_shop_rebate_result = new send_get_shop_rebate();
            return send_get_shop_rebate_result;
        case "send_win_min":
            var send_win_min_result = new send_win_min();
            return send_win_min_result;
        case "send_update_push":
            var send_update_push_result = new send_update_push();
            send_update_push_result.push_id = getstring(buf, ref temp);
            return send_update_push_result;
        case "send_active_remind_type_list":
            var send_active_remind_type_list_result = new send_active_remind_type_list();
            return send_active_remind_type_list_result;
        case "send_bind_game_center":
            // open_id string, two int32 ids, then is_cover.
            var send_bind_game_center_result = new send_bind_game_center();
            send_bind_game_center_result.open_id = getstring(buf, ref temp);
            send_bind_game_center_result.plat_id = getint32(buf, ref temp);
            send_bind_game_center_result.server_id = getint32(buf, ref temp);
            send_bind_game_center_result.is_cover = getbool(buf, ref temp);
            return send_bind_game_center_result;
        case "send_get_goods_x_y":
            var send_get_goods_x_y_result = new send_get_goods_x_y();
            send_get_goods_x_y_result.guild_id = getint32(buf, ref temp);
            return send_get_goods_x_y_result;
        case "send_back_problem":
            var send_back_problem_result = new send_back_problem();
            return send_back_problem_result;
        // The recv_ cases use the same readers. Most are short: a result code plus at most a few
        // fields or a list.
        case "recv_login":
            // result then is_user.
            var recv_login_result = new recv_login
            {
                result = getint32(buf, ref temp), 
                is_user = getbool(buf, ref temp), 
            };
            return recv_login_result;
        case "recv_create_user":
            var recv_create_user_result = new recv_create_user
            {
                result = getint32(buf, ref temp), 
            };
            return recv_create_user_result;
        case "recv_get_rand_name":
            var recv_get_rand_name_result = new recv_get_rand_name
            {
                name = getstring(buf, ref temp), 
            };
            return recv_get_rand_name_result;
        case "recv_get_battle_info":
            // An optional battle snapshot followed by three scalars.
            var recv_get_battle_info_result = new recv_get_battle_info();
            // battle_info is read through the proto_battle_info case with all its armies and
            // weapons. user_camps, order and is_over come after it.
            var recv_get_battle_info_battle_info_result = getobj("proto_battle_info", buf, ref temp);
			recv_get_battle_info_result.battle_info = recv_get_battle_info_battle_info_result==null?null:(proto_battle_info)recv_get_battle_info_battle_info_result;
            recv_get_battle_info_result.user_camps = getint64(buf, ref temp);
            recv_get_battle_info_result.order = getint32(buf, ref temp);
            recv_get_battle_info_result.is_over = getbool(buf, ref temp);
            return recv_get_battle_info_result;
        case "recv_battle_ref_team_info":
            // army_list then an int16 atk_round.
            var recv_battle_ref_team_info_result = new recv_battle_ref_team_info
            {
                army_list = getlist<proto_battle_army_info>("proto_battle_army_info", buf, ref temp), 
                atk_round = getint16(buf, ref temp), 
            };
            return recv_battle_ref_team_info_result;
        case "recv_battle_over":
            var recv_battle_over_result = new recv_battle_over
            {
                battle_id = getint64(buf, ref temp), 
            };
            return recv_battle_over_result;
        case "recv_battle_action":
            // action_list then atk_round. Each action may contain nested actions through
            // target_list.
            var recv_battle_action_result = new recv_battle_action
            {
                action_list = getlist<proto_battle_action_info>("proto_battle_action_info", buf, ref temp), 
                atk_round = getint16(buf, ref temp), 
            };
            return recv_battle_action_result;
        case "recv_get_battle_video":
            // is_over is read first, before the optional battle snapshot and two lists of message
            // records.
            var recv_get_battle_video_result = new recv_get_battle_video();
            recv_get_battle_video_result.is_over = getbool(buf, ref temp);
            // battle_info follows is_over. When absent, the action list starts right after its
            // flag byte.
            var recv_get_battle_video_battle_info_result = getobj("proto_battle_info", buf, ref temp);
			recv_get_battle_video_result.battle_info = recv_get_battle_video_battle_info_result==null?null:(proto_battle_info)recv_get_battle_video_battle_info_result;
            // action_list asks getlist for "recv_battle_action" elements. Whole messages become
            // list elements, each decoded by the recv_battle_action case above.
            recv_get_battle_video_result.action_list = getlist<recv_battle_action>("recv_battle_action", buf, ref temp);
            // army_list holds recv_battle_ref_team_info messages, each with its own army list and
            // round number.
            recv_get_battle_video_result.army_list = getlist<recv_battle_ref_team_info>("recv_battle_ref_team_info", buf, ref temp);
            return recv_get_battle_video_result;
        case "recv_battle_skill_hit":
            var recv_battle_skill_hit_result = new recv_battle_skill_hit
            {
                posi = getint8(buf, ref temp), 
                id = getint32(buf, ref temp), 
                skill_num = getint16(buf, ref temp), 
                result = getint32(buf, ref temp), 
            };
            return recv_battle_skill_hit_result;
        case "recv_battle_goods":
            var recv_battle_goods_result = new recv_battle_goods
            {
                goods_list = getlist<proto_battle_goods_info>("proto_battle_goods_info", buf, ref temp), 
                atk_round = getint16(buf, ref temp), 
            };
            return recv_battle_goods_result;
        case "recv_battle_send_new_step":
            // An int32 step with an int16 sort_id.
            var recv_battle_send_new_step_result = new recv_battle_send_new_step
            {
                new_step = getint32(buf, ref temp), 
                sort_id = getint16(buf, ref temp), 
            };
            return recv_battle_send_new_step_result;
        case "recv_ref_battle_rig":
            // bid_list via "int32" gives List<int>.
            var recv_ref_battle_rig_result = new recv_ref_battle_rig
            {
                bid_list = getlist<int>("int32", buf, ref temp), 
            };
            return recv_ref_battle_rig_result;
        case "recv_get_build_list":
            // build_list then wreckage_list.
            var recv_get_build_list_result = new recv_get_build_list
            {
                build_list = getlist<proto_build_info>("proto_build_info", buf, ref temp), 
                wreckage_list = getlist<proto_wreckage_info>("proto_wreckage_info", buf, ref temp), 
            };
            return recv_get_build_list_result;
        case "recv_build_up":
            var recv_build_up_result = new recv_build_up
            {
                user_build_id = getint64(buf, ref temp), 
                time = getint32(buf, ref temp), 
                result = getint32(buf, ref temp), 
                mission_id = getint64(buf, ref temp), 
            };
            return recv_build_up_result;
        case "recv_build_ref":
            var recv_build_ref_result = new recv_build_ref
            {
                build_list = getlist<proto_build_info>("proto_build_info", buf, ref temp), 
            };
            return recv_build_ref_result;
        case "recv_get_build_res":
            var recv_get_build_res_result = new recv_get_build_res
            {
                result = getint32(buf, ref temp), 
            };
            return recv_get_build_res_result;
        case "recv_build_cancel_up":
            var recv_build_cancel_up_result = new recv_build_cancel_up
            {
                result = getint32(buf, ref temp), 
            };
            return recv_build_cancel_up_result;
        case "recv_fast_build_up":
            var recv_fast_build_up_result = new recv_fast_build_up
            {
                result = getint32(buf, ref temp), 
                mission_id = getint64(buf, ref temp), 
                money = getint32(buf, ref temp), 
            };
            return recv_fast_build_up_result;
        case "recv_get_user_atk_info":
            var recv_get_user_atk_info_result = new recv_get_user_atk_info
            {
                report_list = getlist<proto_user_atk_info>("proto_user_atk_info", buf, ref temp), 
                particle_num = getint32(buf, ref temp), 
                metal_num = getint32(buf, ref temp), 
                game_money_num = getint32(buf, ref temp), 
                is_repair = getbool(buf, ref temp), 
            };
            return recv_get_user_atk_info_result;
        case "recv_show_seven_days":
            var recv_show_seven_days_result = new recv_show_seven_days
            {
                is_show = getbool(buf, ref temp), 
            };
            return recv_show_seven_days_result;
        case "recv_show_day_vip_exp":
            var recv_show_day_vip_exp_result = new recv_show_day_vip_exp
            {
                is_show = getbool(buf, ref temp), 
            };
            return recv_show_day_vip_exp_result;
        case "recv_get_day_vip":
            var recv_get_day_vip_result = new recv_get_day_vip
            {
                day_vip_exp = getint32(buf, ref temp), 
                login_day = getint32(buf, ref temp), 
                next_day_vip_exp = getint32(buf, ref temp), 
                old_vip_lv = getint32(buf, ref temp), 
                new_vip_lv = getint32(buf, ref temp), 
            };
            return recv_get_day_vip_result;
        case "recv_ys_lib_get_equip_list":
            // The response carries only an optional rig.
            var recv_ys_lib_get_equip_list_result = new recv_ys_lib_get_equip_list();
            // rig_info is decoded through the proto_rig_info case, including its lists and
            // trailing hero.
            var rig_info_result = getobj("proto_rig_info", buf, ref temp);
			recv_ys_lib_get_equip_list_result.rig_info = rig_info_result==null?null:(proto_rig_info)rig_info_result;
            return recv_ys_lib_get_equip_list_result;
        case "recv_ref_wreckage_list":
            var recv_ref_wreckage_list_result = new recv_ref_wreckage_list
            {
                wreckage_list = getlist<proto_wreckage_info>("proto_wreckage_info", buf, ref temp), 
            };
            return recv_ref_wreckage_list_result;
        case "recv_get_fort_replace_info":
            var recv_get_fort_replace_info_result = new recv_get_fort_replace_info
            {
                equip_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
            };
            return recv_get_fort_replace_info_result;
        case "recv_task_list":
            var recv_task_list_result = new recv_task_list
            {
                task_list = getlist<proto_task_info>("proto_task_info", buf, ref temp), 
                task_active_list = getlist<proto_task_active_info>("proto_task_active_info", buf, ref temp), 
            };
            return recv_task_list_result;
        case "recv_ref_task":
            var recv_ref_task_result = new recv_ref_task
            {
                task_list = getlist<proto_task_info>("proto_task_info", buf, ref temp), 
            };
            return recv_ref_task_result;
        case "recv_receive_active":
            var recv_receive_active_result = new recv_receive_active
            {
                result = getint32(buf, ref temp), 
            };
            return recv_receive_active_result;
        case "recv_team_hero_list":
            // A single hero list.
            var recv_team_hero_list_result = new recv_team_hero_list
            {
                hero_list = getlist<proto_hero_info>("proto_hero_info", buf, ref temp), 
            };
            return recv_team_hero_list_result;
        case "recv_team_atk_city":
            // result then limit_lv. recv_team_atk_set has the same pair.
            var recv_team_atk_city_result = new recv_team_atk_city
            {
                result = getint32(buf, ref temp), 
                limit_lv = getint32(buf, ref temp), 
            };
            return recv_team_atk_city_result;
        case "recv_team_atk_map_goods":
            var recv_team_atk_map_goods_result = new recv_team_atk_map_goods
            {
                result = getint32(buf, ref temp), 
            };
            return recv_team_atk_map_goods_result;
        case "recv_team_atk_head_off":
            var recv_team_atk_head_off_result = new recv_team_atk_head_off
            {
                result = getint32(buf, ref temp), 
            };
            return recv_team_atk_head_off_result;
        case "recv_team_get_battle_res":
            var recv_team_get_battle_res_result = new recv_team_get_battle_res
            {
                x = getint32(buf, ref temp), 
                y = getint32(buf, ref temp), 
                need_particle = getint32(buf, ref temp), 
                need_game_money = getint32(buf, ref temp), 
                time = getint32(buf, ref temp), 
                is_set = getbool(buf, ref temp), 
                start_time = getint32(buf, ref temp), 
            };
            return recv_team_get_battle_res_result;
        case "recv_team_add_battle":
            var recv_team_add_battle_result = new recv_team_add_battle
            {
                result = getint32(buf, ref temp), 
            };
            return recv_team_add_battle_result;
        case "recv_team_atk_fb":
            var recv_team_atk_fb_result = new recv_team_atk_fb
            {
                result = getint32(buf, ref temp), 
            };
            return recv_team_atk_fb_result;
        case "recv_team_atk_set":
            var recv_team_atk_set_result = new recv_team_atk_set
            {
                result = getint32(buf, ref temp), 
                limit_lv = getint32(buf, ref temp), 
            };
            return recv_team_atk_set_result;
        case "recv_team_atk_set_walk":
            var recv_team_atk_set_walk_result = new recv_team_atk_set_walk
            {
                result = getint32(buf, ref temp), 
            };
            return recv_team_atk_set_walk_result;
        case "recv_team_not_set":
            var recv_team_not_set_result = new recv_team_not_set
            {
                result = getint32(buf, ref temp), 
            };
            return recv_team_not_set_result;
        case "recv_team_garrison":
            var recv_team_garrison_result = new recv_team_garrison
            {
                result = getint32(buf, ref temp), 
            };
            return recv_team_garrison_result;
        case "recv_team_over_repair_rig":
            var recv_team_over_repair_rig_result = new recv_team_over_repair_rig
            {
                user_rig_id = getint64(buf, ref temp), 
                need_money = getint32(buf, ref temp), 
                result = getint32(buf, ref temp), 
            };
            return recv_team_over_repair_rig_result;
        case "recv_team_ref_team":
            var recv_team_ref_team_result = new recv_team_ref_team
            {
                hero_list = getlist<proto_hero_info>("proto_hero_info", buf, ref temp), 
            };
            return recv_team_ref_team_result;
        case "recv_team_atk_arena":
            var recv_team_atk_arena_result = new recv_team_atk_arena
            {
                result = getint32(buf, ref temp), 
            };
            return recv_team_atk_arena_result;
        case "recv_team_expedition_hero_list":
            var recv_team_expedition_hero_list_result = new recv_team_expedition_hero_list
            {
                hero_list = getlist<proto_hero_info>("proto_hero_info", buf, ref temp), 
            };
            return recv_team_expedition_hero_list_result;
        case "recv_team_atk_famous":
            var recv_team_atk_famous_result = new recv_team_atk_famous
            {
                result = getint32(buf, ref temp), 
            };
            return recv_team_atk_famous_result;
        case "recv_team_atk_expedition":
            var recv_team_atk_expedition_result = new recv_team_atk_expedition
            {
                result = getint32(buf, ref temp), 
            };
            return recv_team_atk_expedition_result;
        case "recv_team_begin_explore":
            var recv_team_begin_explore_result = new recv_team_begin_explore
            {
                result = getint32(buf, ref temp), 
            };
            return recv_team_begin_explore_result;
        case "recv_team_atk_chapte":
            var recv_team_atk_chapte_result = new recv_team_atk_chapte
            {
                result = getint32(buf, ref temp), 
            };
            return recv_team_atk_chapte_result;
        case "recv_team_atk_battle_fort":
            var recv_team_atk_battle_fort_result = new recv_team_atk_battle_fort
            {
                result = getint32(buf, ref temp), 
            };
            return recv_team_atk_battle_fort_result;
        case "recv_team_atk_guild_fb":
            var recv_team_atk_guild_fb_result = new recv_team_atk_guild_fb
            {
                result = getint32(buf, ref temp), 
            };
            return recv_team_atk_guild_fb_result;
        case "recv_get_team_list":
            var recv_get_team_list_result = new recv_get_team_list
            {
                team_list = getlist<proto_team_info>("proto_team_info", buf, ref temp), 
            };
            return recv_get_team_list_result;
        case "recv_team_open_mystery":
            var recv_team_open_mystery_result = new recv_team_open_mystery
            {
                result = getint32(buf, ref temp), 
            };
            return recv_team_open_mystery_result;
        case "recv_team_open_match":
            var recv_team_open_match_result = new recv_team_open_match
            {
                result = getint32(buf, ref temp), 
            };
            return recv_team_open_match_result;
        case "recv_get_make_list":
            // rig_list holds proto_make_rig_info pairs of optional rigs, followed by two counts.
            var recv_get_make_list_result = new recv_get_make_list
            {
                rig_list = getlist<proto_make_rig_info>("proto_make_rig_info", buf, ref temp), 
                now_rig_num = getint32(buf, ref temp), 
                max_rig_num = getint32(buf, ref temp), 
            };
            return recv_get_make_list_result;
        case "recv_make_rig":
            var recv_make_rig_result = new recv_make_rig
            {
                rig_id = getint32(buf, ref temp), 
                have_num = getint32(buf, ref temp), 
                now_rig_num = getint32(buf, ref temp), 
                user_hero_id = getint64(buf, ref temp), 
            };
            return recv_make_rig_result;
        case "recv_map_ui_is_head_off":
            var recv_map_ui_is_head_off_result = new recv_map_ui_is_head_off
            {
                result = getint32(buf, ref temp), 
            };
            return recv_map_ui_is_head_off_result;
        case "recv_map_ui_move_user_city":
            var recv_map_ui_move_user_city_result = new recv_map_ui_move_user_city
            {
                result = getint32(buf, ref temp), 
            };
            return recv_map_ui_move_user_city_result;
        case "recv_move_user_city_paymoney":
            var recv_move_user_city_paymoney_result = new recv_move_user_city_paymoney
            {
                result = getint32(buf, ref temp), 
                need_money = getint32(buf, ref temp), 
            };
            return recv_move_user_city_paymoney_result;
        case "recv_map_ui_move_user_city_res":
            var recv_map_ui_move_user_city_res_result = new recv_map_ui_move_user_city_res
            {
                particle = getint32(buf, ref temp), 
            };
            return recv_map_ui_move_user_city_res_result;
        case "recv_transfer_user_city":
            var recv_transfer_user_city_result = new recv_transfer_user_city
            {
                result = getint32(buf, ref temp), 
                map_area_id = getint8(buf, ref temp), 
            };
            return recv_transfer_user_city_result;
        case "recv_lottery_prize":
            var recv_lottery_prize_result = new recv_lottery_prize
            {
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
            };
            return recv_lottery_prize_result;
        case "recv_lottery_result":
            var recv_lottery_result_result = new recv_lottery_result
            {
                result = getint32(buf, ref temp), 
            };
            return recv_lottery_result_result;
        case "recv_get_score_goos_list":
            var recv_get_score_goos_list_result = new recv_get_score_goos_list
            {
                shop_list = getlist<proto_shop_info>("proto_shop_info", buf, ref temp), 
            };
            return recv_get_score_goos_list_result;
        case "recv_lottery_prize_game_money":
            var recv_lottery_prize_game_money_result = new recv_lottery_prize_game_money
            {
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
                result = getint32(buf, ref temp), 
            };
            return recv_lottery_prize_game_money_result;
        case "recv_lottery_get_prize_list":
            var recv_lottery_get_prize_list_result = new recv_lottery_get_prize_list
            {
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
            };
            return recv_lottery_get_prize_list_result;
        case "recv_get_hero_list":
            // max_num leads, then the hero list and a rig-type count list.
            var recv_get_hero_list_result = new recv_get_hero_list
            {
                max_num = getint32(buf, ref temp), 
                hero_list = getlist<proto_hero_info>("proto_hero_info", buf, ref temp), 
                rig_type_list = getlist<proto_user_rig_type_num>("proto_user_rig_type_num", buf, ref temp), 
            };
            return recv_get_hero_list_result;
        case "recv_hero_update_rig":
            var recv_hero_update_rig_result = new recv_hero_update_rig
            {
                result = getint32(buf, ref temp), 
            };
            return recv_hero_update_rig_result;
        case "recv_hero_user_rig_list":
            var recv_hero_user_rig_list_result = new recv_hero_user_rig_list
            {
                rig_list = getlist<proto_rig_info>("proto_rig_info", buf, ref temp), 
            };
            return recv_hero_user_rig_list_result;
        case "recv_hero_ref_hero":
            var recv_hero_ref_hero_result = new recv_hero_ref_hero
            {
                hero_list = getlist<proto_hero_info>("proto_hero_info", buf, ref temp), 
                rig_type_list = getlist<proto_user_rig_type_num>("proto_user_rig_type_num", buf, ref temp), 
            };
            return recv_hero_ref_hero_result;
        case "recv_hero_out_rig":
            var recv_hero_out_rig_result = new recv_hero_out_rig
            {
                result = getint32(buf, ref temp), 
            };
            return recv_hero_out_rig_result;
        case "recv_hero_out":
            var recv_hero_out_result = new recv_hero_out
            {
                result = getint32(buf, ref temp), 
                user_hero_id = getint64(buf, ref temp), 
            };
            return recv_hero_out_result;
        case "recv_hero_use_exp_item":
            var recv_hero_use_exp_item_result = new recv_hero_use_exp_item
            {
                result = getint32(buf, ref temp), 
            };
            return recv_hero_use_exp_item_result;
        case "recv_hero_update_name":
            var recv_hero_update_name_result = new recv_hero_update_name
            {
                result = getint32(buf, ref temp), 
            };
            return recv_hero_update_name_result;
        case "recv_get_hero_baptize_info":
            // need_item_num, a goods list, then an int8 branch_num.
            var recv_get_hero_baptize_info_result = new recv_get_hero_baptize_info
            {
                need_item_num = getint32(buf, ref temp), 
                need_goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
                branch_num = getint8(buf, ref temp), 
            };
            return recv_get_hero_baptize_info_result;
        case "recv_baptize_hero":
            var recv_baptize_hero_result = new recv_baptize_hero
            {
                result = getint32(buf, ref temp), 
                baptize_list = getlist<proto_baptize_info>("proto_baptize_info", buf, ref temp), 
            };
            return recv_baptize_hero_result;
        case "recv_lock_hero_baptize":
            var recv_lock_hero_baptize_result = new recv_lock_hero_baptize
            {
                need_item_num = getint32(buf, ref temp), 
                result = getint32(buf, ref temp), 
            };
            return recv_lock_hero_baptize_result;
        case "recv_save_baptize_hero":
            var recv_save_baptize_hero_result = new recv_save_baptize_hero
            {
                result = getint32(buf, ref temp), 
            };
            return recv_save_baptize_hero_result;
        case "recv_science_science_list":
            var recv_science_science_list_result = new recv_science_science_list
            {
                science_list = getlist<proto_science_info>("proto_science_info", buf, ref temp), 
                battle_sp = getint32(buf, ref temp), 
                max_sp = getint32(buf, ref temp), 
                sp_speed = getint32(buf, ref temp), 
            };
            return recv_science_science_list_result;
        case "recv_science_ref":
            var recv_science_ref_result = new recv_science_ref
            {
                science_list = getlist<proto_science_info>("proto_science_info", buf, ref temp), 
            };
            return recv_science_ref_result;
        case "recv_reset_science":
            var recv_reset_science_result = new recv_reset_science
            {
                result = getint32(buf, ref temp), 
                need_money = getint32(buf, ref temp), 
            };
            return recv_reset_science_result;
        case "recv_get_mission_list":
            var recv_get_mission_list_result = new recv_get_mission_list
            {
                mission_list = getlist<proto_mission_info>("proto_mission_info", buf, ref temp), 
            };
            return recv_get_mission_list_result;
        case "recv_ref_mission_list":
            // The response carries only an optional mission.
            var recv_ref_mission_list_result = new recv_ref_mission_list();
            // mission_info is decoded through the proto_mission_info case with its rig list.
            var mission_info_result = getobj("proto_mission_info", buf, ref temp);
			recv_ref_mission_list_result.mission_info = mission_info_result==null?null:(proto_mission_info)mission_info_result;
            return recv_ref_mission_list_result;
        case "recv_get_battle_report":
            // Only an optional report. The same shape is used by recv_get_video_report.
            var recv_get_battle_report_result = new recv_get_battle_report();
            var recv_get_battle_report_report_info_result = getobj("proto_report_info", buf, ref temp);
			recv_get_battle_report_result.report_info = recv_get_battle_report_report_info_result==null?null:(proto_report_info)recv_get_battle_report_report_info_result;
            return recv_get_battle_report_result;
        case "recv_get_video_report":
            var recv_get_video_report_result = new recv_get_video_report();
            var recv_get_video_report_report_info_result = getobj("proto_report_info", buf, ref temp);
			recv_get_video_report_result.report_info = recv_get_video_report_report_info_result==null?null:(proto_report_info)recv_get_video_report_report_info_result;
            return recv_get_video_report_result;
        case "recv_get_battle_report_list":
            var recv_get_battle_report_list_result = new recv_get_battle_report_list
            {
                report_list = getlist<proto_report_info>("proto_report_info", buf, ref temp), 
            };
            return recv_get_battle_report_list_result;
        case "recv_report_peak_battle":
            var recv_report_peak_battle_result = new recv_report_peak_battle
            {
                report_list = getlist<proto_report_info>("proto_report_info", buf, ref temp), 
            };
            return recv_report_peak_battle_result;
        case "recv_get_user_rig_list":
            var recv_get_user_rig_list_result = new recv_get_user_rig_list
            {
                rig_list = getlist<proto_rig_info>("proto_rig_info", buf, ref temp), 
                max_rig_num = getint32(buf, ref temp), 
                max_equip_lv = getint32(buf, ref temp), 
            };
            return recv_get_user_rig_list_result;
        case "recv_up_user_rig_equip":
            var recv_up_user_rig_equip_result = new recv_up_user_rig_equip
            {
                result = getint32(buf, ref temp), 
            };
            return recv_up_user_rig_equip_result;
        case "recv_up_rig_rank":
            var recv_up_rig_rank_result = new recv_up_rig_rank
            {
                result = getint32(buf, ref temp), 
            };
            return recv_up_rig_rank_result;
        case "recv_ref_rig_info":
            var recv_ref_rig_info_result = new recv_ref_rig_info
            {
                rig_list = getlist<proto_rig_info>("proto_rig_info", buf, ref temp), 
            };
            return recv_ref_rig_info_result;
        case "recv_update_formation":
            var recv_update_formation_result = new recv_update_formation
            {
                result = getint32(buf, ref temp), 
            };
            return recv_update_formation_result;
        case "recv_rig_cabin_get_formation_list":
            var recv_rig_cabin_get_formation_list_result = new recv_rig_cabin_get_formation_list
            {
                formation_list = getlist<proto_formation_info>("proto_formation_info", buf, ref temp), 
            };
            return recv_rig_cabin_get_formation_list_result;
        case "recv_rig_cabin_ui_out":
            var recv_rig_cabin_ui_out_result = new recv_rig_cabin_ui_out
            {
                result = getint32(buf, ref temp), 
                user_rig_id = getint64(buf, ref temp), 
            };
            return recv_rig_cabin_ui_out_result;
        case "recv_get_baptize_info":
            // type_list holds proto_type_baptize_info groups, each with a baptize list and a goods
            // list.
            var recv_get_baptize_info_result = new recv_get_baptize_info
            {
                type_list = getlist<proto_type_baptize_info>("proto_type_baptize_info", buf, ref temp), 
            };
            return recv_get_baptize_info_result;
        case "recv_baptize_rig":
            var recv_baptize_rig_result = new recv_baptize_rig
            {
                result = getint32(buf, ref temp), 
                type = getint8(buf, ref temp), 
                baptize_list = getlist<proto_baptize_info>("proto_baptize_info", buf, ref temp), 
            };
            return recv_baptize_rig_result;
        case "recv_lock_baptize":
            var recv_lock_baptize_result = new recv_lock_baptize
            {
                type = getint8(buf, ref temp), 
                position = getint16(buf, ref temp), 
                need_item_num = getint32(buf, ref temp), 
                is_lock = getbool(buf, ref temp), 
                result = getint32(buf, ref temp), 
            };
            return recv_lock_baptize_result;
        case "recv_save_baptize_rig":
            var recv_save_baptize_rig_result = new recv_save_baptize_rig
            {
                result = getint32(buf, ref temp), 
            };
            return recv_save_baptize_rig_result;
        case "recv_get_repair_rig_list":
            var recv_get_repair_rig_list_result = new recv_get_repair_rig_list
            {
                max_num = getint32(buf, ref temp), 
                rig_list = getlist<proto_rig_info>("proto_rig_info", buf, ref temp), 
                need_item_num = getint32(buf, ref temp), 
                now_item_num = getint32(buf, ref temp), 
                is_auto_repair = getbool(buf, ref temp), 
            };
            return recv_get_repair_rig_list_result;
        case "recv_over_repair_rig":
            var recv_over_repair_rig_result = new recv_over_repair_rig
            {
                result = getint32(buf, ref temp), 
                user_rig_id = getint64(buf, ref temp), 
                need_money = getint32(buf, ref temp), 
            };
            return recv_over_repair_rig_result;
        case "recv_etie_repair_rig_line":
            var recv_etie_repair_rig_line_result = new recv_etie_repair_rig_line
            {
                result = getint32(buf, ref temp), 
                need_money = getint32(buf, ref temp), 
            };
            return recv_etie_repair_rig_line_result;
        case "recv_get_explore_info":
            var recv_get_explore_info_result = new recv_get_explore_info
            {
                area_list = getlist<proto_explore_area_info>("proto_explore_area_info", buf, ref temp), 
            };
            return recv_get_explore_info_result;
        case "recv_receive_explore":
            var recv_receive_explore_result = new recv_receive_explore
            {
                area_id = getint8(buf, ref temp), 
                planet_id = getint32(buf, ref temp), 
                result = getint32(buf, ref temp), 
            };
            return recv_receive_explore_result;
        case "recv_get_explore_planet_info":
            // Only an optional explore-planet record.
            var recv_get_explore_planet_info_result = new recv_get_explore_planet_info();
            var explore_planet_info_result = getobj("proto_explore_planet_info", buf, ref temp);
			recv_get_explore_planet_info_result.explore_planet_info = explore_planet_info_result==null?null:(proto_explore_planet_info)explore_planet_info_result;
            return recv_get_explore_planet_info_result;
        case "recv_hero_root_list":
            var recv_hero_root_list_result = new recv_hero_root_list
            {
                hero_list = getlist<proto_hero_info>("proto_hero_info", buf, ref temp), 
                ref_time = getint32(buf, ref temp), 
                max_num = getint32(buf, ref temp), 
                now_num = getint32(buf, ref temp), 
                need_money = getint32(buf, ref temp), 
                hero_famous_id = getint32(buf, ref temp), 
            };
            return recv_hero_root_list_result;
        case "recv_update_hero_root":
            var recv_update_hero_root_result = new recv_update_hero_root
            {
                result = getint32(buf, ref temp), 
            };
            return recv_update_hero_root_result;
        case "recv_recruit_hero":
            var recv_recruit_hero_result = new recv_recruit_hero
            {
                result = getint32(buf, ref temp), 
                position = getint32(buf, ref temp), 
            };
            return recv_recruit_hero_result;
        case "recv_get_shop_listt":
            // The type name carries a doubled final letter and must be matched exactly as written,
            // since the switch compares names ordinally.
            var recv_get_shop_listt_result = new recv_get_shop_listt
            {
                shop_list = getlist<proto_shop_info>("proto_shop_info", buf, ref temp), 
            };
            return recv_get_shop_listt_result;
        case "recv_ref_shop_list":
            var recv_ref_shop_list_result = new recv_ref_shop_list
            {
                id = getint32(buf, ref temp), 
                now_num = getint32(buf, ref temp), 
            };
            return recv_ref_shop_list_result;
        case "recv_get_gift_list":
            var recv_get_gift_list_result = new recv_get_gift_list
            {
                pay_list = getlist<proto_pay_info>("proto_pay_info", buf, ref temp), 
                ref_time = getint32(buf, ref temp), 
            };
            return recv_get_gift_list_result;
        case "recv_get_frist_pay_goods_list":
            var recv_get_frist_pay_goods_list_result = new recv_get_frist_pay_goods_list
            {
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
                is_ok = getbool(buf, ref temp), 
            };
            return recv_get_frist_pay_goods_list_result;
        case "recv_receive_frist_pay":
            var recv_receive_frist_pay_result = new recv_receive_frist_pay
            {
                result = getint32(buf, ref temp), 
            };
            return recv_receive_frist_pay_result;
        case "recv_ref_pay_list":
            // pay_list holds proto_shop_info entries here, while recv_get_gift_list's pay_list
            // holds proto_pay_info. The two lists decode differently.
            var recv_ref_pay_list_result = new recv_ref_pay_list
            {
                pay_list = getlist<proto_shop_info>("proto_shop_info", buf, ref temp), 
            };
            return recv_ref_pay_list_result;
        case "recv_get_planet_area_list":
            // Three consecutive lists: areas, missions and active map entries.
            var recv_get_planet_area_list_result = new recv_get_planet_area_list
            {
                area_list = getlist<proto_area_info>("proto_area_info", buf, ref temp), 
                mission_list = getlist<proto_mission_info>("proto_mission_info", buf, ref temp), 
                active_map_goods_list = getlist<proto_active_map_info>("proto_active_map_info", buf, ref temp), 
            };
            return recv_get_planet_area_list_result;
        case "recv_get_area_detailed_info":
            // Eleven int32 counters are read statement by statement, then two guild blocks, then
            // an optional explore area.
            var recv_get_area_detailed_info_result = new recv_get_area_detailed_info();
            recv_get_area_detailed_info_result.planet_num = getint32(buf, ref temp);
            recv_get_area_detailed_info_result.guild_city_num = getint32(buf, ref temp);
            recv_get_area_detailed_info_result.enemy_city_num = getint32(buf, ref temp);
            recv_get_area_detailed_info_result.met_num = getint32(buf, ref temp);
            recv_get_area_detailed_info_result.par_num = getint32(buf, ref temp);
            recv_get_area_detailed_info_result.foe_num = getint32(buf, ref temp);
            recv_get_area_detailed_info_result.box_num = getint32(buf, ref temp);
            recv_get_area_detailed_info_result.my_team_num = getint32(buf, ref temp);
            recv_get_area_detailed_info_result.guild_team_num = getint32(buf, ref temp);
            recv_get_area_detailed_info_result.enemy_team_num = getint32(buf, ref temp);
            recv_get_area_detailed_info_result.battle_num = getint32(buf, ref temp);
            recv_get_area_detailed_info_result.area_guild_id = getint64(buf, ref temp);
            recv_get_area_detailed_info_result.area_guild_icon_id = getint32(buf, ref temp);
            // area_guild_name closes the first guild block. The star_guild block that follows has
            // the same int64, int32, string shape.
            recv_get_area_detailed_info_result.area_guild_name = getstring(buf, ref temp);
            recv_get_area_detailed_info_result.star_guild_id = getint64(buf, ref temp);
            recv_get_area_detailed_info_result.star_guild_icon_id = getint32(buf, ref temp);
            recv_get_area_detailed_info_result.star_guild_name = getstring(buf, ref temp);
            // explore_area_info is last and optional. An absent one ends the response one byte
            // after star_guild_name.
            var explore_area_info_result = getobj("proto_explore_area_info", buf, ref temp);
			recv_get_area_detailed_info_result.explore_area_info = explore_area_info_result==null?null:(proto_explore_area_info)explore_area_info_result;
            return recv_get_area_detailed_info_result;
        case "recv_get_fb_list":
            var recv_get_fb_list_result = new recv_get_fb_list
            {
                fb_list = getlist<proto_fb_info>("proto_fb_info", buf, ref temp), 
                buy_num = getint32(buf, ref temp), 
                buy_num_max = getint32(buf, ref temp), 
                need_money = getint32(buf, ref temp), 
            };
            return recv_get_fb_list_result;
        case "recv_ref_fb_info":
            // An optional fb record followed by three int32 values.
            var recv_ref_fb_info_result = new recv_ref_fb_info();
            // fb_info decodes through the proto_fb_info case, including its difficulty list.
            // buy_num follows it.
            var fb_info_result = getobj("proto_fb_info", buf, ref temp);
			recv_ref_fb_info_result.fb_info = fb_info_result==null?null:(proto_fb_info)fb_info_result;
            recv_ref_fb_info_result.buy_num = getint32(buf, ref temp);
            recv_ref_fb_info_result.buy_num_max = getint32(buf, ref temp);
            recv_ref_fb_info_result.need_money = getint32(buf, ref temp);
            return recv_ref_fb_info_result;
        case "recv_buy_fb_num":
            var recv_buy_fb_num_result = new recv_buy_fb_num
            {
                result = getint32(buf, ref temp), 
            };
            return recv_buy_fb_num_result;
        case "recv_create_guild":
            var recv_create_guild_result = new recv_create_guild
            {
                result = getint32(buf, ref temp), 
            };
            return recv_create_guild_result;
        case "recv_get_guild_list":
            var recv_get_guild_list_result = new recv_get_guild_list
            {
                guild_list = getlist<proto_user_guild_info>("proto_user_guild_info", buf, ref temp), 
                need_game_money = getint32(buf, ref temp), 
            };
            return recv_get_guild_list_result;
        case "recv_app_join_guild":
            var recv_app_join_guild_result = new recv_app_join_guild
            {
                result = getint32(buf, ref temp), 
            };
            return recv_app_join_guild_result;
        case "recv_get_guild_info":
            // Only an optional guild record, decoded with its three embedded lists.
            var recv_get_guild_info_result = new recv_get_guild_info();
            var recv_get_guild_info_user_guild_info_result = getobj("proto_user_guild_info", buf, ref temp);
			recv_get_guild_info_result.user_guild_info = recv_get_guild_info_user_guild_info_result==null?null:(proto_user_guild_info)recv_get_guild_info_user_guild_info_result;
            return recv_get_guild_info_result;
        case "recv_get_user_guild_app_list":
            var recv_get_user_guild_app_list_result = new recv_get_user_guild_app_list
            {
                app_list = getlist<proto_guild_app_info>("proto_guild_app_info", buf, ref temp), 
            };
            return recv_get_user_guild_app_list_result;
        case "recv_update_user_guild_app":
            var recv_update_user_guild_app_result = new recv_update_user_guild_app
            {
                result = getint32(buf, ref temp), 
                user_guild_appid = getint64(buf, ref temp), 
            };
            return recv_update_user_guild_app_result;
        case "recv_update_guild_info":
            var recv_update_guild_info_result = new recv_update_guild_info
            {
                result = getint32(buf, ref temp), 
            };
            return recv_update_guild_info_result;
        case "recv_ref_guild_member_list":
            var recv_ref_guild_member_list_result = new recv_ref_guild_member_list
            {
                member_list = getlist<proto_guild_member_info>("proto_guild_member_info", buf, ref temp), 
                now_post = getint16(buf, ref temp), 
            };
            return recv_ref_guild_member_list_result;
        case "recv_ref_guild_list":
            var recv_ref_guild_list_result = new recv_ref_guild_list
            {
                guild_list = getlist<proto_user_guild_info>("proto_user_guild_info", buf, ref temp), 
            };
            return recv_ref_guild_list_result;
        case "recv_guild_report_list":
            var recv_guild_report_list_result = new recv_guild_report_list
            {
                report_list = getlist<proto_report_info>("proto_report_info", buf, ref temp), 
            };
            return recv_guild_report_list_result;
        case "recv_ref_guild_info":
            // An optional guild record followed by an int64 user_id.
            var recv_ref_guild_info_result = new recv_ref_guild_info();
            var recv_ref_guild_info_user_guild_info_result = getobj("proto_user_guild_info", buf, ref temp);
			recv_ref_guild_info_result.user_guild_info = recv_ref_guild_info_user_guild_info_result==null?null:(proto_user_guild_info)recv_ref_guild_info_user_guild_info_result;
            // user_id is read after the whole nested guild record, including its member and log
            // lists.
            recv_ref_guild_info_result.user_id = getint64(buf, ref temp);
            return recv_ref_guild_info_result;
        case "recv_guild_shop_list":
            var recv_guild_shop_list_result = new recv_guild_shop_list
            {
                shop_list = getlist<proto_shop_info>("proto_shop_info", buf, ref temp), 
            };
            return recv_guild_shop_list_result;
        case "recv_get_exchange_list":
            var recv_get_exchange_list_result = new recv_get_exchange_list
            {
                shop_list = getlist<proto_shop_info>("proto_shop_info", buf, ref temp), 
            };
            return recv_get_exchange_list_result;
        case "recv_guild_exchange_goods":
            var recv_guild_exchange_goods_result = new recv_guild_exchange_goods
            {
                result = getint32(buf, ref temp), 
            };
            return recv_guild_exchange_goods_result;
        case "recv_get_use_icon_list":
            // icon_list via "int16" gives List<short>.
            var recv_get_use_icon_list_result = new recv_get_use_icon_list
            {
                icon_list = getlist<short>("int16", buf, ref temp), 
            };
            return recv_get_use_icon_list_result;
        case "recv_ref_guild_log_list":
            var recv_ref_guild_log_list_result = new recv_ref_guild_log_list
            {
                log_list = getlist<proto_guild_log_info>("proto_guild_log_info", buf, ref temp), 
            };
            return recv_ref_guild_log_list_result;
        case "recv_get_chat_list":
            var recv_get_chat_list_result = new recv_get_chat_list
            {
                chat_list = getlist<proto_chat_info>("proto_chat_info", buf, ref temp), 
            };
            return recv_get_chat_list_result;
        case "recv_get_mail_list":
            var recv_get_mail_list_result = new recv_get_mail_list
            {
                mail_list = getlist<proto_mail_info>("proto_mail_info", buf, ref temp), 
            };
            return recv_get_mail_list_result;
        case "recv_get_friend_list":
            // Three consecutive lists of proto_friend_info: friend_list, back_list, chat_list.
            var recv_get_friend_list_result = new recv_get_friend_list
            {
                friend_list = getlist<proto_friend_info>("proto_friend_info", buf, ref temp), 
                back_list = getlist<proto_friend_info>("proto_friend_info", buf, ref temp), 
                chat_list = getlist<proto_friend_info>("proto_friend_info", buf, ref temp), 
            };
            return recv_get_friend_list_result;
        case "recv_add_friend":
            var recv_add_friend_result = new recv_add_friend
            {
                result = getint32(buf, ref temp), 
            };
            return recv_add_friend_result;
        case "recv_get_private_chat_info":
            var recv_get_private_chat_info_result = new recv_get_private_chat_info
            {
                chat_info_list = getlist<proto_private_chat_info>("proto_private_chat_info", buf, ref temp), 
            };
            return recv_get_private_chat_info_result;
        case "recv_ref_private_chat_info":
            // Only an optional private chat message.
            var recv_ref_private_chat_info_result = new recv_ref_private_chat_info();
            var chat_info_result = getobj("proto_private_chat_info", buf, ref temp);
			recv_ref_private_chat_info_result.chat_info = chat_info_result==null?null:(proto_private_chat_info)chat_info_result;
            return recv_ref_private_chat_info_result;
        case "recv_search_user_list":
            var recv_search_user_list_result = new recv_search_user_list
            {
                user_list = getlist<proto_friend_info>("proto_friend_info", buf, ref temp), 
            };
            return recv_search_user_list_result;
        case "recv_private_chat":
            var recv_private_chat_result = new recv_private_chat
            {
                result = getint32(buf, ref temp), 
                content = getstring(buf, ref temp), 
            };
            return recv_private_chat_result;
        case "recv_agree_user_friend_ask":
            var recv_agree_user_friend_ask_result = new recv_agree_user_friend_ask
            {
                result = getint32(buf, ref temp), 
            };
            return recv_agree_user_friend_ask_result;
        case "recv_ref_friend_list":
            var recv_ref_friend_list_result = new recv_ref_friend_list
            {
                friend_list = getlist<proto_friend_info>("proto_friend_info", buf, ref temp), 
                back_list = getlist<proto_friend_info>("proto_friend_info", buf, ref temp), 
            };
            return recv_ref_friend_list_result;
        case "recv_get_activity_day_info":
            var recv_get_activity_day_info_result = new recv_get_activity_day_info
            {
                activity_day_info_list = getlist<proto_activity_day_info>("proto_activity_day_info", buf, ref temp), 
            };
            return recv_get_activity_day_info_result;
        case "recv_activity_receive_day":
            var recv_activity_receive_day_result = new recv_activity_receive_day
            {
                day_num = getint32(buf, ref temp), 
                result = getint32(buf, ref temp), 
            };
            return recv_activity_receive_day_result;
        case "recv_use_code":
            var recv_use_code_result = new recv_use_code
            {
                result = getint32(buf, ref temp), 
            };
            return recv_use_code_result;
        case "recv_sell_goods":
            var recv_sell_goods_result = new recv_sell_goods
            {
                result = getint32(buf, ref temp), 
            };
            return recv_sell_goods_result;
        case "recv_use_goods":
            var recv_use_goods_result = new recv_use_goods
            {
                result = getint32(buf, ref temp), 
            };
            return recv_use_goods_result;
        case "recv_map_ui_probe":
            var recv_map_ui_probe_result = new recv_map_ui_probe
            {
                result = getint32(buf, ref temp), 
                need_money = getint32(buf, ref temp), 
            };
            return recv_map_ui_probe_result;
        case "recv_map_ui_probe_map_info":
            var recv_map_ui_probe_map_info_result = new recv_map_ui_probe_map_info
            {
                fire_power = getint32(buf, ref temp), 
                user_list = getlist<proto_index_fort_team_info>("proto_index_fort_team_info", buf, ref temp), 
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
                now_num = getint32(buf, ref temp), 
                spy_lv = getint32(buf, ref temp), 
                spy_time = getint32(buf, ref temp), 
                is_danger = getbool(buf, ref temp), 
                id = getint64(buf, ref temp), 
                map_sort_id = getint16(buf, ref temp), 
                atk = getint32(buf, ref temp), 
                hp = getint32(buf, ref temp), 
                range = getint32(buf, ref temp), 
                info = getstring(buf, ref temp), 
                npc_pic = getstring(buf, ref temp), 
                npc_name = getstring(buf, ref temp), 
                tip_info = getstring(buf, ref temp), 
                target_info = getstring(buf, ref temp), 
                last_time = getint32(buf, ref temp), 
            };
            return recv_map_ui_probe_map_info_result;
        case "recv_now_new_guide":
            var recv_now_new_guide_result = new recv_now_new_guide
            {
                next_step = getint16(buf, ref temp), 
                now_step = getint16(buf, ref temp), 
                sort = getint16(buf, ref temp), 
            };
            return recv_now_new_guide_result;
        case "recv_get_vip_info":
            var recv_get_vip_info_result = new recv_get_vip_info
            {
                vip_lv = getint16(buf, ref temp), 
                vip_exp = getint32(buf, ref temp), 
                vip_list = getlist<proto_vip_info>("proto_vip_info", buf, ref temp), 
                max_vip_lv = getint16(buf, ref temp), 
            };
            return recv_get_vip_info_result;
        case "recv_re_vip_goods":
            var recv_re_vip_goods_result = new recv_re_vip_goods
            {
                result = getint32(buf, ref temp), 
            };
            return recv_re_vip_goods_result;
        case "recv_task_navigate_list":
            var recv_task_navigate_list_result = new recv_task_navigate_list
            {
                task_list = getlist<proto_task_info>("proto_task_info", buf, ref temp), 
            };
            return recv_task_navigate_list_result;
        case "recv_cctv_move":
            var recv_cctv_move_result = new recv_cctv_move
            {
                notice_info = getstring(buf, ref temp), 
                notice_id = getint32(buf, ref temp), 
                parameter_list = getlist<string>("string", buf, ref temp), 
            };
            return recv_cctv_move_result;
        case "recv_day_pay_goods":
            // An optional pay record followed by is_hide.
            var recv_day_pay_goods_result = new recv_day_pay_goods();
            var pay_info_result = getobj("proto_pay_info", buf, ref temp);
			recv_day_pay_goods_result.pay_info = pay_info_result==null?null:(proto_pay_info)pay_info_result;
            recv_day_pay_goods_result.is_hide = getbool(buf, ref temp);
            return recv_day_pay_goods_result;
        case "recv_pay_moeny":
            var recv_pay_moeny_result = new recv_pay_moeny
            {
                result = getint32(buf, ref temp), 
                pay_id = getint64(buf, ref temp), 
            };
            return recv_pay_moeny_result;
        case "recv_friend_ask":
            var recv_friend_ask_result = new recv_friend_ask();
            var recv_friend_ask_user_ask_info_result = getobj("proto_user_ask_info", buf, ref temp);
			recv_friend_ask_result.user_ask_info = recv_friend_ask_user_ask_info_result==null?null:(proto_user_ask_info)recv_friend_ask_user_ask_info_result;
            return recv_friend_ask_result;
        case "recv_guild_ask":
            // Two optional records in a row: user_ask_info then guild_info.
            var recv_guild_ask_result = new recv_guild_ask();
            var recv_guild_ask_user_ask_info_result = getobj("proto_user_ask_info", buf, ref temp);
			recv_guild_ask_result.user_ask_info = recv_guild_ask_user_ask_info_result==null?null:(proto_user_ask_info)recv_guild_ask_user_ask_info_result;
            // guild_info follows the full user_ask_info, so its flag byte sits after the user's
            // strings and numbers.
            var guild_info_result = getobj("proto_user_guild_info", buf, ref temp);
			recv_guild_ask_result.guild_info = guild_info_result==null?null:(proto_user_guild_info)guild_info_result;
            return recv_guild_ask_result;
        case "recv_map_res_data_get_mine_info":
            // Five scalars and a string lead; mine_list of proto_mine_info, which can nest further
            // mines, closes the response.
            var recv_map_res_data_get_mine_info_result = new recv_map_res_data_get_mine_info
            {
                mine_name = getstring(buf, ref temp), 
                mine_time = getint32(buf, ref temp), 
                mine_num = getint32(buf, ref temp), 
                mine_num_speed = getint32(buf, ref temp), 
                allow_num = getint32(buf, ref temp), 
                guild_name = getstring(buf, ref temp), 
                mine_list = getlist<proto_mine_info>("proto_mine_info", buf, ref temp), 
            };
            return recv_map_res_data_get_mine_info_result;
        case "recv_map_res_data_get_team_list":
            var recv_map_res_data_get_team_list_result = new recv_map_res_data_get_team_list
            {
                hero_list = getlist<proto_hero_info>("proto_hero_info", buf, ref temp), 
            };
            return recv_map_res_data_get_team_list_result;
        case "recv_map_res_data_ref_mine_info":
            var recv_map_res_data_ref_mine_info_result = new recv_map_res_data_ref_mine_info();
            var recv_map_res_data_ref_mine_info_mine_info_result = getobj("proto_mine_info", buf, ref temp);
			recv_map_res_data_ref_mine_info_result.mine_info = recv_map_res_data_ref_mine_info_mine_info_result==null?null:(proto_mine_info)recv_map_res_data_ref_mine_info_mine_info_result;
            return recv_map_res_data_ref_mine_info_result;
        case "recv_map_res_data_get_res_num":
            var recv_map_res_data_get_res_num_result = new recv_map_res_data_get_res_num
            {
                num = getint32(buf, ref temp), 
            };
            return recv_map_res_data_get_res_num_result;
        case "recv_get_stargate_list":
            // Two times, two bools, then gate_list of full map tiles.
            var recv_get_stargate_list_result = new recv_get_stargate_list
            {
                begin_time = getint32(buf, ref temp), 
                end_time = getint32(buf, ref temp), 
                is_ok = getbool(buf, ref temp), 
                is_receive = getbool(buf, ref temp), 
                gate_list = getlist<proto_map_info>("proto_map_info", buf, ref temp), 
            };
            return recv_get_stargate_list_result;
        case "recv_get_star_goods":
            var recv_get_star_goods_result = new recv_get_star_goods
            {
                result = getint32(buf, ref temp), 
            };
            return recv_get_star_goods_result;
        case "recv_get_map_event_info":
            var recv_get_map_event_info_result = new recv_get_map_event_info
            {
                info = getstring(buf, ref temp), 
                npc_pic = getstring(buf, ref temp), 
                npc_name = getstring(buf, ref temp), 
                tip_info = getstring(buf, ref temp), 
                target_info = getstring(buf, ref temp), 
                target_name = getstring(buf, ref temp), 
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
            };
            return recv_get_map_event_info_result;
        case "recv_get_expedition_info":
            var recv_get_expedition_info_result = new recv_get_expedition_info
            {
                user_list = getlist<proto_expedition_info>("proto_expedition_info", buf, ref temp), 
                total_num = getint32(buf, ref temp), 
                is_big_box = getbool(buf, ref temp), 
                ref_num = getint8(buf, ref temp), 
                battle_id = getint64(buf, ref temp), 
                battle_position = getint32(buf, ref temp), 
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
            };
            return recv_get_expedition_info_result;
        case "recv_expedtiion_receive_goods_box":
            var recv_expedtiion_receive_goods_box_result = new recv_expedtiion_receive_goods_box
            {
                result = getint32(buf, ref temp), 
            };
            return recv_expedtiion_receive_goods_box_result;
        case "recv_get_mystery_shop_list":
            var recv_get_mystery_shop_list_result = new recv_get_mystery_shop_list
            {
                shop_list = getlist<proto_shop_info>("proto_shop_info", buf, ref temp), 
                ref_Time = getint32(buf, ref temp), 
                need_money = getint32(buf, ref temp), 
            };
            return recv_get_mystery_shop_list_result;
        case "recv_mystery_buy_shop":
            var recv_mystery_buy_shop_result = new recv_mystery_buy_shop
            {
                shop_id = getint64(buf, ref temp), 
                result = getint32(buf, ref temp), 
            };
            return recv_mystery_buy_shop_result;
        case "recv_ref_shop_mystery":
            var recv_ref_shop_mystery_result = new recv_ref_shop_mystery
            {
                result = getint32(buf, ref temp), 
            };
            return recv_ref_shop_mystery_result;
        case "recv_get_cargo_info":
            // plane_tlist of proto_planet_info and cargo_list of goods lead; five int32 values
            // follow.
            var recv_get_cargo_info_result = new recv_get_cargo_info
            {
                plane_tlist = getlist<proto_planet_info>("proto_planet_info", buf, ref temp), 
                cargo_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
                max_cargo_rig_num = getint32(buf, ref temp), 
                now_cargo_rig_num = getint32(buf, ref temp), 
                add_cargo_need_money = getint32(buf, ref temp), 
                x = getint32(buf, ref temp), 
                y = getint32(buf, ref temp), 
            };
            return recv_get_cargo_info_result;
        case "recv_ref_cargo_info":
            var recv_ref_cargo_info_result = new recv_ref_cargo_info();
            var recv_ref_cargo_info_goods_info_result = getobj("proto_goods_info", buf, ref temp);
			recv_ref_cargo_info_result.goods_info = recv_ref_cargo_info_goods_info_result==null?null:(proto_goods_info)recv_ref_cargo_info_goods_info_result;
            return recv_ref_cargo_info_result;
        case "recv_buy_cargo":
            var recv_buy_cargo_result = new recv_buy_cargo
            {
                max_cargo_rig_num = getint32(buf, ref temp), 
                now_cargo_rig_num = getint32(buf, ref temp), 
                add_cargo_need_money = getint32(buf, ref temp), 
                result = getint32(buf, ref temp), 
            };
            return recv_buy_cargo_result;
        case "recv_get_arean_info":
            // Five scalars, then three lists: arena users, heroes, and arena logs.
            var recv_get_arean_info_result = new recv_get_arean_info
            {
                my_rank = getint32(buf, ref temp), 
                now_atk_num = getint32(buf, ref temp), 
                max_atk_num = getint32(buf, ref temp), 
                receive_state = getint8(buf, ref temp), 
                need_money = getint32(buf, ref temp), 
                user_list = getlist<proto_arean_info>("proto_arean_info", buf, ref temp), 
                hero_list = getlist<proto_hero_info>("proto_hero_info", buf, ref temp), 
                log_list = getlist<proto_arean_log_info>("proto_arean_log_info", buf, ref temp), 
            };
            return recv_get_arean_info_result;
        case "recv_arean_lib_receive_goods":
            var recv_arean_lib_receive_goods_result = new recv_arean_lib_receive_goods
            {
                result = getint32(buf, ref temp), 
            };
            return recv_arean_lib_receive_goods_result;
        case "recv_arean_lib_get_rank_list":
            var recv_arean_lib_get_rank_list_result = new recv_arean_lib_get_rank_list
            {
                arean_list = getlist<proto_arean_info>("proto_arean_info", buf, ref temp), 
            };
            return recv_arean_lib_get_rank_list_result;
        case "recv_set_arean":
            var recv_set_arean_result = new recv_set_arean
            {
                result = getint32(buf, ref temp), 
            };
            return recv_set_arean_result;
        case "recv_buy_arean_num":
            var recv_buy_arean_num_result = new recv_buy_arean_num
            {
                result = getint32(buf, ref temp), 
                max_atk_num = getint32(buf, ref temp), 
            };
            return recv_buy_arean_num_result;
        case "recv_get_hero_famous_info":
            // Only an optional hero record, which may carry a rig and through it another hero.
            var recv_get_hero_famous_info_result = new recv_get_hero_famous_info();
            var recv_get_hero_famous_info_hero_info_result = getobj("proto_hero_info", buf, ref temp);
			recv_get_hero_famous_info_result.hero_info = recv_get_hero_famous_info_hero_info_result==null?null:(proto_hero_info)recv_get_hero_famous_info_hero_info_result;
            return recv_get_hero_famous_info_result;
        case "recv_recruito_famous":
            var recv_recruito_famous_result = new recv_recruito_famous
            {
                hero_id = getint32(buf, ref temp), 
                result = getint32(buf, ref temp), 
            };
            return recv_recruito_famous_result;
        case "recv_hero_famous_lib_send_item":
            var recv_hero_famous_lib_send_item_result = new recv_hero_famous_lib_send_item
            {
                result = getint32(buf, ref temp), 
                good_num = getint32(buf, ref temp), 
            };
            return recv_hero_famous_lib_send_item_result;
        case "recv_get_hero_famous_list":
            var recv_get_hero_famous_list_result = new recv_get_hero_famous_list
            {
                now_atk_num = getint32(buf, ref temp), 
                max_atk_num = getint32(buf, ref temp), 
                hero_list = getlist<proto_hero_info>("proto_hero_info", buf, ref temp), 
                need_money = getint32(buf, ref temp), 
            };
            return recv_get_hero_famous_list_result;
        case "recv_buy_atk_hero_famous":
            var recv_buy_atk_hero_famous_result = new recv_buy_atk_hero_famous
            {
                result = getint32(buf, ref temp), 
                atk_num = getint32(buf, ref temp), 
            };
            return recv_buy_atk_hero_famous_result;
        case "recv_get_build_task_list":
            var recv_get_build_task_list_result = new recv_get_build_task_list
            {
                ref_time = getint32(buf, ref temp), 
                need_money = getint32(buf, ref temp), 
                task_list = getlist<proto_task_info>("proto_task_info", buf, ref temp), 
                task_num = getint32(buf, ref temp), 
                buy_task_need_money = getint32(buf, ref temp), 
            };
            return recv_get_build_task_list_result;
        case "recv_build_lib_begion_task":
            var recv_build_lib_begion_task_result = new recv_build_lib_begion_task
            {
                result = getint32(buf, ref temp), 
            };
            return recv_build_lib_begion_task_result;
        case "recv_ref_build_task":
            var recv_ref_build_task_result = new recv_ref_build_task
            {
                task_list = getlist<proto_task_info>("proto_task_info", buf, ref temp), 
            };
            return recv_ref_build_task_result;
        case "recv_get_chapter_info":
            // chapter_name string and id, then level_list and goods_list, then five scalars ending
            // in battle_tool.
            var recv_get_chapter_info_result = new recv_get_chapter_info
            {
                chapter_name = getstring(buf, ref temp), 
                chapter_id = getint32(buf, ref temp), 
                level_list = getlist<proto_chapter_info>("proto_chapter_info", buf, ref temp), 
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
                is_receive = getbool(buf, ref temp), 
                limit_build_lv = getint32(buf, ref temp), 
                build_lv = getint32(buf, ref temp), 
                battle_id = getint64(buf, ref temp), 
                battle_tool = getint32(buf, ref temp), 
            };
            return recv_get_chapter_info_result;
        case "recv_receive_chapter":
            var recv_receive_chapter_result = new recv_receive_chapter
            {
                result = getint32(buf, ref temp), 
            };
            return recv_receive_chapter_result;
        case "recv_get_up_lv_info":
            var recv_get_up_lv_info_result = new recv_get_up_lv_info
            {
                need_unLock_lv = getint32(buf, ref temp), 
                new_step = getint32(buf, ref temp), 
                new_step_sort_id = getint8(buf, ref temp), 
                pic = getstring(buf, ref temp), 
                name = getstring(buf, ref temp), 
            };
            return recv_get_up_lv_info_result;
        case "recv_story_lib_now_new_guide":
            var recv_story_lib_now_new_guide_result = new recv_story_lib_now_new_guide
            {
                next_step = getint32(buf, ref temp), 
                army_id = getint32(buf, ref temp), 
                story_info = getstring(buf, ref temp), 
                head_pic = getstring(buf, ref temp), 
            };
            return recv_story_lib_now_new_guide_result;
        case "recv_get_activity_type_list":
            var recv_get_activity_type_list_result = new recv_get_activity_type_list
            {
                activity_list = getlist<proto_activity_type_info>("proto_activity_type_info", buf, ref temp), 
            };
            return recv_get_activity_type_list_result;
        case "recv_get_activity_list":
            var recv_get_activity_list_result = new recv_get_activity_list
            {
                active_list = getlist<proto_activity_info>("proto_activity_info", buf, ref temp), 
                receive_state = getint8(buf, ref temp), 
                rank_list = getlist<proto_rank_info>("proto_rank_info", buf, ref temp), 
                my_rank = getint32(buf, ref temp), 
                my_value = getint32(buf, ref temp), 
            };
            return recv_get_activity_list_result;
        case "recv_rec_lib_get_activity_rec_info":
            var recv_rec_lib_get_activity_rec_info_result = new recv_rec_lib_get_activity_rec_info
            {
                rec_list = getlist<proto_rec_info>("proto_rec_info", buf, ref temp), 
                week_day = getint8(buf, ref temp), 
                need_money = getint32(buf, ref temp), 
            };
            return recv_rec_lib_get_activity_rec_info_result;
        case "recv_rec_lib_user_rec":
            var recv_rec_lib_user_rec_result = new recv_rec_lib_user_rec
            {
                result = getint32(buf, ref temp), 
            };
            return recv_rec_lib_user_rec_result;
        case "recv_repair_rec":
            var recv_repair_rec_result = new recv_repair_rec
            {
                result = getint32(buf, ref temp), 
                week_day = getint8(buf, ref temp), 
            };
            return recv_repair_rec_result;
        case "recv_get_city_pic_list":
            var recv_get_city_pic_list_result = new recv_get_city_pic_list
            {
                city_pic_list = getlist<proto_city_pic_info>("proto_city_pic_info", buf, ref temp), 
            };
            return recv_get_city_pic_list_result;
        case "recv_update_account":
            var recv_update_account_result = new recv_update_account
            {
                result = getint32(buf, ref temp), 
                new_acc_id = getstring(buf, ref temp), 
                new_pwd = getstring(buf, ref temp), 
                tel = getstring(buf, ref temp), 
            };
            return recv_update_account_result;
        case "recv_stargate_lib_get_open_list":
            var recv_stargate_lib_get_open_list_result = new recv_stargate_lib_get_open_list
            {
                plant_list = getlist<proto_map_info>("proto_map_info", buf, ref temp), 
            };
            return recv_stargate_lib_get_open_list_result;
        case "recv_stargate_lib_get_user_list":
            var recv_stargate_lib_get_user_list_result = new recv_stargate_lib_get_user_list
            {
                guild_list = getlist<proto_guild_atk_info>("proto_guild_atk_info", buf, ref temp), 
            };
            return recv_stargate_lib_get_user_list_result;
        case "recv_ys_lib_get_replace_info":
            var recv_ys_lib_get_replace_info_result = new recv_ys_lib_get_replace_info
            {
                equip_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
                reset_need_game_money = getint32(buf, ref temp), 
                inherit_need_money = getint32(buf, ref temp), 
            };
            return recv_ys_lib_get_replace_info_result;
        case "recv_get_rank_info":
            var recv_get_rank_info_result = new recv_get_rank_info
            {
                my_rank = getint32(buf, ref temp), 
                user_list = getlist<proto_rank_info>("proto_rank_info", buf, ref temp), 
            };
            return recv_get_rank_info_result;
        case "recv_get_guild_rank_info":
            var recv_get_guild_rank_info_result = new recv_get_guild_rank_info
            {
                guild_list = getlist<proto_guild_rank_info>("proto_guild_rank_info", buf, ref temp), 
            };
            return recv_get_guild_rank_info_result;
        case "recv_get_buy_res_info":
            var recv_get_buy_res_info_result = new recv_get_buy_res_info
            {
                res_list = getlist<proto_res_info>("proto_res_info", buf, ref temp), 
            };
            return recv_get_buy_res_info_result;
        case "recv_buy_res":
            var recv_buy_res_result = new recv_buy_res
            {
                result = getint32(buf, ref temp), 
                num = getint32(buf, ref temp), 
                buy_num = getint32(buf, ref temp), 
                goods_sort_id = getint8(buf, ref temp), 
            };
            return recv_buy_res_result;
        case "recv_get_battlefort_list":
            // A fort list, four int32 values, then two lists of proto_guild_rank_info
            // (guild_rank_list, user_rank_list).
            var recv_get_battlefort_list_result = new recv_get_battlefort_list
            {
                battle_fort_list = getlist<proto_battle_fort_info>("proto_battle_fort_info", buf, ref temp), 
                begin_time = getint32(buf, ref temp), 
                end_time = getint32(buf, ref temp), 
                max_num = getint32(buf, ref temp), 
                now_num = getint32(buf, ref temp), 
                guild_rank_list = getlist<proto_guild_rank_info>("proto_guild_rank_info", buf, ref temp), 
                user_rank_list = getlist<proto_guild_rank_info>("proto_guild_rank_info", buf, ref temp), 
            };
            return recv_get_battlefort_list_result;
        case "recv_battle_fort_lib_get_user_list":
            var recv_battle_fort_lib_get_user_list_result = new recv_battle_fort_lib_get_user_list
            {
                guild_list = getlist<proto_guild_atk_info>("proto_guild_atk_info", buf, ref temp), 
            };
            return recv_battle_fort_lib_get_user_list_result;
        case "recv_battle_fort_lib_ref_battlefort_info":
            // Three scalars, an optional fort record, then the same two rank lists as
            // recv_get_battlefort_list.
            var recv_battle_fort_lib_ref_battlefort_info_result = new recv_battle_fort_lib_ref_battlefort_info();
            recv_battle_fort_lib_ref_battlefort_info_result.begin_time = getint32(buf, ref temp);
            recv_battle_fort_lib_ref_battlefort_info_result.end_time = getint32(buf, ref temp);
            recv_battle_fort_lib_ref_battlefort_info_result.is_index = getbool(buf, ref temp);
            // battle_fort_info is decoded in full before guild_rank_list begins. An absent fort
            // costs one byte.
            var battle_fort_info_result = getobj("proto_battle_fort_info", buf, ref temp);
			recv_battle_fort_lib_ref_battlefort_info_result.battle_fort_info = battle_fort_info_result==null?null:(proto_battle_fort_info)battle_fort_info_result;
            recv_battle_fort_lib_ref_battlefort_info_result.guild_rank_list = getlist<proto_guild_rank_info>("proto_guild_rank_info", buf, ref temp);
            recv_battle_fort_lib_ref_battlefort_info_result.user_rank_list = getlist<proto_guild_rank_info>("proto_guild_rank_info", buf, ref temp);
            return recv_battle_fort_lib_ref_battlefort_info_result;
        case "recv_ref_team_num":
            var recv_ref_team_num_result = new recv_ref_team_num
            {
                is_index = getbool(buf, ref temp), 
                now_num = getint32(buf, ref temp), 
            };
            return recv_ref_team_num_result;
        case "recv_get_battle_fort_power":
            var recv_get_battle_fort_power_result = new recv_get_battle_fort_power
            {
                use_power = getint32(buf, ref temp), 
                max_power = getint32(buf, ref temp), 
                ref_time = getint32(buf, ref temp), 
            };
            return recv_get_battle_fort_power_result;
        case "recv_get_month_list":
            var recv_get_month_list_result = new recv_get_month_list
            {
                pay_list = getlist<proto_pay_info>("proto_pay_info", buf, ref temp), 
                pay_game_id = getint32(buf, ref temp), 
            };
            return recv_get_month_list_result;
        case "recv_receive_month_goods":
            var recv_receive_month_goods_result = new recv_receive_month_goods
            {
                result = getint32(buf, ref temp), 
            };
            return recv_receive_month_goods_result;
        case "recv_get_formation_list":
            var recv_get_formation_list_result = new recv_get_formation_list
            {
                formation_list = getlist<proto_formation_info>("proto_formation_info", buf, ref temp), 
            };
            return recv_get_formation_list_result;
        case "recv_guild_lib_get_fb_info":
            var recv_guild_lib_get_fb_info_result = new recv_guild_lib_get_fb_info
            {
                fb_list = getlist<proto_fb_info>("proto_fb_info", buf, ref temp), 
                now_num = getint32(buf, ref temp), 
                max_num = getint32(buf, ref temp), 
                battle_id = getint64(buf, ref temp), 
                fb_id = getint32(buf, ref temp), 
                hard = getint32(buf, ref temp), 
            };
            return recv_guild_lib_get_fb_info_result;
        case "recv_guild_lib_ref_fb_list":
            var recv_guild_lib_ref_fb_list_result = new recv_guild_lib_ref_fb_list
            {
                fb_list = getlist<proto_fb_info>("proto_fb_info", buf, ref temp), 
            };
            return recv_guild_lib_ref_fb_list_result;
        case "recv_mystery_lib_get_mystery_info":
            var recv_mystery_lib_get_mystery_info_result = new recv_mystery_lib_get_mystery_info
            {
                goodslist = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
                begin_time = getint32(buf, ref temp), 
                end_time = getint32(buf, ref temp), 
                info = getstring(buf, ref temp), 
                time = getint32(buf, ref temp), 
                sign_up = getbool(buf, ref temp), 
                db_mystery_id = getint64(buf, ref temp), 
            };
            return recv_mystery_lib_get_mystery_info_result;
        case "recv_mystery_lib_cancel_match":
            var recv_mystery_lib_cancel_match_result = new recv_mystery_lib_cancel_match
            {
                result = getint32(buf, ref temp), 
            };
            return recv_mystery_lib_cancel_match_result;
        case "recv_mystery_lib_get_go_on_mystery_info":
            var recv_mystery_lib_get_go_on_mystery_info_result = new recv_mystery_lib_get_go_on_mystery_info
            {
                posi_list = getlist<proto_mystery_info>("proto_mystery_info", buf, ref temp), 
                user_list = getlist<proto_mystery_user_info>("proto_mystery_user_info", buf, ref temp), 
            };
            return recv_mystery_lib_get_go_on_mystery_info_result;
        case "recv_mystery_lib_repair_rig":
            var recv_mystery_lib_repair_rig_result = new recv_mystery_lib_repair_rig
            {
                result = getint32(buf, ref temp), 
            };
            return recv_mystery_lib_repair_rig_result;
        case "recv_mystery_lib_ref_user_list":
            var recv_mystery_lib_ref_user_list_result = new recv_mystery_lib_ref_user_list
            {
                posi_list = getlist<proto_mystery_info>("proto_mystery_info", buf, ref temp), 
                user_list = getlist<proto_mystery_user_info>("proto_mystery_user_info", buf, ref temp), 
            };
            return recv_mystery_lib_ref_user_list_result;
        case "recv_mystery_lib_get_user_info":
            var recv_mystery_lib_get_user_info_result = new recv_mystery_lib_get_user_info
            {
                name = getstring(buf, ref temp), 
                lv = getint32(buf, ref temp), 
                server_id = getint32(buf, ref temp), 
                head_pic = getstring(buf, ref temp), 
                rig_list = getlist<proto_hero_info>("proto_hero_info", buf, ref temp), 
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
            };
            return recv_mystery_lib_get_user_info_result;
        case "recv_mystery_lib_go_on_walk":
            var recv_mystery_lib_go_on_walk_result = new recv_mystery_lib_go_on_walk
            {
                result = getint32(buf, ref temp), 
                position = getint32(buf, ref temp), 
            };
            return recv_mystery_lib_go_on_walk_result;
        case "recv_mystery_lib_get_mystery_over_info":
            // user_list holds recv_mystery_lib_get_user_info messages as elements, each with its
            // own hero and goods lists.
            var recv_mystery_lib_get_mystery_over_info_result = new recv_mystery_lib_get_mystery_over_info
            {
                user_list = getlist<recv_mystery_lib_get_user_info>("recv_mystery_lib_get_user_info", buf, ref temp), 
            };
            return recv_mystery_lib_get_mystery_over_info_result;
        case "recv_index_fort_lib_get_index_fort_info":
            var recv_index_fort_lib_get_index_fort_info_result = new recv_index_fort_lib_get_index_fort_info
            {
                info = getstring(buf, ref temp), 
                mission_id = getint64(buf, ref temp), 
                x = getint32(buf, ref temp), 
                y = getint32(buf, ref temp), 
                last_time = getint32(buf, ref temp), 
                index_fort_id = getint32(buf, ref temp), 
                is_push = getbool(buf, ref temp), 
                sign_up = getbool(buf, ref temp), 
                over_last_time = getint32(buf, ref temp), 
            };
            return recv_index_fort_lib_get_index_fort_info_result;
        case "recv_index_fort_lib_buy_user_team":
            var recv_index_fort_lib_buy_user_team_result = new recv_index_fort_lib_buy_user_team
            {
                result = getint32(buf, ref temp), 
            };
            return recv_index_fort_lib_buy_user_team_result;
        case "recv_index_fort_lib_buy_fort_team":
            var recv_index_fort_lib_buy_fort_team_result = new recv_index_fort_lib_buy_fort_team
            {
                result = getint32(buf, ref temp), 
            };
            return recv_index_fort_lib_buy_fort_team_result;
        case "recv_index_fort_lib_get_my_index_info":
            var recv_index_fort_lib_get_my_index_info_result = new recv_index_fort_lib_get_my_index_info
            {
                rig_list = getlist<proto_hero_info>("proto_hero_info", buf, ref temp), 
                last_out_time = getint32(buf, ref temp), 
                last_repair_time = getint32(buf, ref temp), 
                rig_need_time = getint32(buf, ref temp), 
                trim_num = getint32(buf, ref temp), 
                need_metal = getint32(buf, ref temp), 
                need_num = getint32(buf, ref temp), 
                now_item_num = getint32(buf, ref temp), 
            };
            return recv_index_fort_lib_get_my_index_info_result;
        case "recv_index_fort_lib_get_buy_user_team_list":
            var recv_index_fort_lib_get_buy_user_team_list_result = new recv_index_fort_lib_get_buy_user_team_list
            {
                team_list = getlist<proto_index_fort_team_info>("proto_index_fort_team_info", buf, ref temp), 
            };
            return recv_index_fort_lib_get_buy_user_team_list_result;
        case "recv_index_fort_lib_get_buy_index_team_list":
            var recv_index_fort_lib_get_buy_index_team_list_result = new recv_index_fort_lib_get_buy_index_team_list
            {
                team_list = getlist<proto_index_fort_team_info>("proto_index_fort_team_info", buf, ref temp), 
            };
            return recv_index_fort_lib_get_buy_index_team_list_result;
        case "recv_index_fort_lib_repair_team":
            var recv_index_fort_lib_repair_team_result = new recv_index_fort_lib_repair_team
            {
                result = getint32(buf, ref temp), 
            };
            return recv_index_fort_lib_repair_team_result;
        case "recv_index_fort_lib_over_repair_rig":
            var recv_index_fort_lib_over_repair_rig_result = new recv_index_fort_lib_over_repair_rig
            {
                result = getint32(buf, ref temp), 
                need_money = getint32(buf, ref temp), 
            };
            return recv_index_fort_lib_over_repair_rig_result;
        case "recv_index_fort_lib_get_index_fort_shop":
            var recv_index_fort_lib_get_index_fort_shop_result = new recv_index_fort_lib_get_index_fort_shop
            {
                shop_list = getlist<proto_shop_info>("proto_shop_info", buf, ref temp), 
                score = getint32(buf, ref temp), 
            };
            return recv_index_fort_lib_get_index_fort_shop_result;
        case "recv_index_fort_lib_index_recall":
            var recv_index_fort_lib_index_recall_result = new recv_index_fort_lib_index_recall
            {
                result = getint32(buf, ref temp), 
            };
            return recv_index_fort_lib_index_recall_result;
        case "recv_index_fort_lib_atk_battle_fort":
            var recv_index_fort_lib_atk_battle_fort_result = new recv_index_fort_lib_atk_battle_fort
            {
                result = getint32(buf, ref temp), 
                need_par = getint32(buf, ref temp), 
            };
            return recv_index_fort_lib_atk_battle_fort_result;
        case "recv_index_fort_lib_move_fort":
            var recv_index_fort_lib_move_fort_result = new recv_index_fort_lib_move_fort
            {
                result = getint32(buf, ref temp), 
                need_par = getint32(buf, ref temp), 
            };
            return recv_index_fort_lib_move_fort_result;
        case "recv_index_fort_lib_get_index_fort_list":
            // map_list of proto_index_map_info, then map_height before map_width. That is the
            // reverse of the width, height order used in proto_battle_info.
            var recv_index_fort_lib_get_index_fort_list_result = new recv_index_fort_lib_get_index_fort_list
            {
                map_list = getlist<proto_index_map_info>("proto_index_map_info", buf, ref temp), 
                map_height = getint32(buf, ref temp), 
                map_width = getint32(buf, ref temp), 
            };
            return recv_index_fort_lib_get_index_fort_list_result;
        case "recv_index_fort_lib_look_index_info":
            var recv_index_fort_lib_look_index_info_result = new recv_index_fort_lib_look_index_info
            {
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
                goods_time = getint32(buf, ref temp), 
                last_time = getint32(buf, ref temp), 
                name = getstring(buf, ref temp), 
                info = getstring(buf, ref temp), 
                user_list = getlist<proto_index_fort_team_info>("proto_index_fort_team_info", buf, ref temp), 
            };
            return recv_index_fort_lib_look_index_info_result;
        case "recv_index_fort_lib_get_move_team":
            var recv_index_fort_lib_get_move_team_result = new recv_index_fort_lib_get_move_team
            {
                rig_list = getlist<proto_hero_info>("proto_hero_info", buf, ref temp), 
                fire_power = getint32(buf, ref temp), 
                user_name = getstring(buf, ref temp), 
                head_pic = getstring(buf, ref temp), 
                lv = getint16(buf, ref temp), 
                guild_name = getstring(buf, ref temp), 
            };
            return recv_index_fort_lib_get_move_team_result;
        case "recv_index_fort_lib_get_guild_info":
            var recv_index_fort_lib_get_guild_info_result = new recv_index_fort_lib_get_guild_info
            {
                fort_list = getlist<proto_index_map_info>("proto_index_map_info", buf, ref temp), 
                member_count = getint32(buf, ref temp), 
                score = getint32(buf, ref temp), 
            };
            return recv_index_fort_lib_get_guild_info_result;
        case "recv_index_fort_lib_get_index_fort_list_all":
            var recv_index_fort_lib_get_index_fort_list_all_result = new recv_index_fort_lib_get_index_fort_list_all
            {
                index_fort_list = getlist<proto_mini_index_fort_info>("proto_mini_index_fort_info", buf, ref temp), 
            };
            return recv_index_fort_lib_get_index_fort_list_all_result;
        case "recv_index_fort_lib_ref_index_fort_info":
            var recv_index_fort_lib_ref_index_fort_info_result = new recv_index_fort_lib_ref_index_fort_info
            {
                index_fort_list = getlist<proto_index_map_info>("proto_index_map_info", buf, ref temp), 
            };
            return recv_index_fort_lib_ref_index_fort_info_result;
        case "recv_get_user_guild_task_list":
            var recv_get_user_guild_task_list_result = new recv_get_user_guild_task_list
            {
                task_list = getlist<proto_task_info>("proto_task_info", buf, ref temp), 
                begin_time = getint32(buf, ref temp), 
                end_time = getint32(buf, ref temp), 
                next_need_time = getint32(buf, ref temp), 
                my_score = getint32(buf, ref temp), 
                my_max_score = getint32(buf, ref temp), 
                guild_score = getint32(buf, ref temp), 
                guild_max_score = getint32(buf, ref temp), 
                cool_time = getint32(buf, ref temp), 
            };
            return recv_get_user_guild_task_list_result;
        case "recv_get_guild_task_reward":
            var recv_get_guild_task_reward_result = new recv_get_guild_task_reward
            {
                reward_list = getlist<proto_guild_task_reward_info>("proto_guild_task_reward_info", buf, ref temp), 
                guild_score = getint32(buf, ref temp), 
            };
            return recv_get_guild_task_reward_result;
        case "recv_ref_user_guild_task_info":
            var recv_ref_user_guild_task_info_result = new recv_ref_user_guild_task_info();
            var task_info_result = getobj("proto_task_info", buf, ref temp);
			recv_ref_user_guild_task_info_result.task_info = task_info_result==null?null:(proto_task_info)task_info_result;
            return recv_ref_user_guild_task_info_result;
        case "recv_ref_user_guild_task_list":
            var recv_ref_user_guild_task_list_result = new recv_ref_user_guild_task_list
            {
                task_info_list = getlist<proto_task_info>("proto_task_info", buf, ref temp), 
            };
            return recv_ref_user_guild_task_list_result;
        case "recv_cancel_guild_task":
            var recv_cancel_guild_task_result = new recv_cancel_guild_task
            {
                result = getint32(buf, ref temp), 
            };
            return recv_cancel_guild_task_result;
        case "recv_get_user_score_list":
            var recv_get_user_score_list_result = new recv_get_user_score_list
            {
                score_list = getlist<proto_guild_task_user_score_info>("proto_guild_task_user_score_info", buf, ref temp), 
            };
            return recv_get_user_score_list_result;
        case "recv_get_guild_task_end_goods_list":
            var recv_get_guild_task_end_goods_list_result = new recv_get_guild_task_end_goods_list
            {
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
            };
            return recv_get_guild_task_end_goods_list_result;
        case "recv_get_guild_planet_list":
            var recv_get_guild_planet_list_result = new recv_get_guild_planet_list
            {
                planet_list = getlist<proto_planet_info>("proto_planet_info", buf, ref temp), 
                post = getint16(buf, ref temp), 
            };
            return recv_get_guild_planet_list_result;
        case "recv_update_planet_pro":
            // result is assigned through the initializer, and only then is the optional planet
            // read. The initializer completes before the next statement, so the int32 comes first
            // in the buffer.
            var recv_update_planet_pro_result = new recv_update_planet_pro
            {
                result = getint32(buf, ref temp), 
            };
            // plant_info is decoded after result through the proto_planet_info case.
            // recv_set_planet_governor and recv_update_planet_pass use the same two-step layout.
            var recv_update_planet_pro_plant_info_result = getobj("proto_planet_info", buf, ref temp);
			recv_update_planet_pro_result.plant_info = recv_update_planet_pro_plant_info_result==null?null:(proto_planet_info)recv_update_planet_pro_plant_info_result;
            return recv_update_planet_pro_result;
        case "recv_get_guild_member_list":
            var recv_get_guild_member_list_result = new recv_get_guild_member_list
            {
                member_list = getlist<proto_guild_member_info>("proto_guild_member_info", buf, ref temp), 
            };
            return recv_get_guild_member_list_result;
        case "recv_set_planet_governor":
            // Same shape as recv_update_planet_pro: an int32 result, then an optional planet.
            var recv_set_planet_governor_result = new recv_set_planet_governor
            {
                result = getint32(buf, ref temp), 
            };
            var recv_set_planet_governor_plant_info_result = getobj("proto_planet_info", buf, ref temp);
			recv_set_planet_governor_result.plant_info = recv_set_planet_governor_plant_info_result==null?null:(proto_planet_info)recv_set_planet_governor_plant_info_result;
            return recv_set_planet_governor_result;
        case "recv_update_planet_pass":
            var recv_update_planet_pass_result = new recv_update_planet_pass
            {
                result = getint32(buf, ref temp), 
            };
            var recv_update_planet_pass_plant_info_result = getobj("proto_planet_info", buf, ref temp);
			recv_update_planet_pass_result.plant_info = recv_update_planet_pass_plant_info_result==null?null:(proto_planet_info)recv_update_planet_pass_plant_info_result;
            return recv_update_planet_pass_result;
        case "recv_get_record_posi_list":
            var recv_get_record_posi_list_result = new recv_get_record_posi_list
            {
                posi_list = getlist<proto_record_posi_info>("proto_record_posi_info", buf, ref temp), 
            };
            return recv_get_record_posi_list_result;
        case "recv_edit_record_posi":
            // is_edit and result precede the optional record here. send_edit_record_posi puts its
            // record first.
            var recv_edit_record_posi_result = new recv_edit_record_posi();
            recv_edit_record_posi_result.is_edit = getbool(buf, ref temp);
            recv_edit_record_posi_result.result = getint32(buf, ref temp);
            // The record is last, so an absent record ends the response one byte after result.
            var recv_edit_record_posi_record_posi_info_result = getobj("proto_record_posi_info", buf, ref temp);
			recv_edit_record_posi_result.record_posi_info = recv_edit_record_posi_record_posi_info_result==null?null:(proto_record_posi_info)recv_edit_record_posi_record_posi_info_result;
            return recv_edit_record_posi_result;
        case "recv_get_user_pic":
            var recv_get_user_pic_result = new recv_get_user_pic
            {
                base_pic_list = getlist<proto_user_hero_pic>("proto_user_hero_pic", buf, ref temp), 
                hero_pic_list = getlist<proto_user_hero_pic>("proto_user_hero_pic", buf, ref temp), 
            };
            return recv_get_user_pic_result;
        case "recv_update_user_pic":
            var recv_update_user_pic_result = new recv_update_user_pic
            {
                result = getint32(buf, ref temp), 
            };
            return recv_update_user_pic_result;
        case "recv_get_user_prestige_list":
            // prestige_list, a List<sbyte> receive_list via "int8", then receive_max.
            var recv_get_user_prestige_list_result = new recv_get_user_prestige_list
            {
                prestige_list = getlist<proto_map_area_prestige_info>("proto_map_area_prestige_info", buf, ref temp), 
                receive_list = getlist<sbyte>("int8", buf, ref temp), 
                receive_max = getint32(buf, ref temp), 
            };
            return recv_get_user_prestige_list_result;
        case "recv_receive_prestige":
            var recv_receive_prestige_result = new recv_receive_prestige
            {
                result = getint32(buf, ref temp), 
            };
            return recv_receive_prestige_result;
        case "recv_get_city_def":
            var recv_get_city_def_result = new recv_get_city_def
            {
                hero_list = getlist<proto_hero_info>("proto_hero_info", buf, ref temp), 
            };
            return recv_get_city_def_result;
        case "recv_set_city_def":
            var recv_set_city_def_result = new recv_set_city_def
            {
                result = getint32(buf, ref temp), 
            };
            return recv_set_city_def_result;
        case "recv_get_word_task_list":
            var recv_get_word_task_list_result = new recv_get_word_task_list
            {
                task_list = getlist<proto_task_info>("proto_task_info", buf, ref temp), 
            };
            return recv_get_word_task_list_result;
        case "recv_get_word_task_rank_list":
            var recv_get_word_task_rank_list_result = new recv_get_word_task_rank_list
            {
                rank_list = getlist<proto_rank_info>("proto_rank_info", buf, ref temp), 
                my_rank = getint32(buf, ref temp), 
            };
            return recv_get_word_task_rank_list_result;
        case "recv_show_message":
            // result, a key string, then a string parameter list.
            var recv_show_message_result = new recv_show_message
            {
                result = getint32(buf, ref temp), 
                key = getstring(buf, ref temp), 
                parameter_list = getlist<string>("string", buf, ref temp), 
            };
            return recv_show_message_result;
        case "recv_user_info":
            // A wrapper whose only payload is the optional user record.
            var recv_user_info_result = new recv_user_info();
            // user_info runs the proto_user_info case, the largest layout here, including its
            // lists and nested settings.
            var user_info_result = getobj("proto_user_info", buf, ref temp);
			recv_user_info_result.user_info = user_info_result==null?null:(proto_user_info)user_info_result;
            return recv_user_info_result;
        case "recv_ref_user_info":
            var recv_ref_user_info_result = new recv_ref_user_info
            {
                ref_list = getlist<proto_ref_user_info>("proto_ref_user_info", buf, ref temp), 
                log_type = getint8(buf, ref temp), 
            };
            return recv_ref_user_info_result;
        case "recv_get_bag_list":
            var recv_get_bag_list_result = new recv_get_bag_list
            {
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
            };
            return recv_get_bag_list_result;
        case "recv_battle_id":
            var recv_battle_id_result = new recv_battle_id
            {
                battle_id = getint64(buf, ref temp), 
            };
            return recv_battle_id_result;
        case "recv_ref_user_bag":
            var recv_ref_user_bag_result = new recv_ref_user_bag
            {
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
            };
            return recv_ref_user_bag_result;
        case "recv_heart_beat":
            // A single int32 system_time.
            var recv_heart_beat_result = new recv_heart_beat
            {
                system_time = getint32(buf, ref temp), 
            };
            return recv_heart_beat_result;
        case "recv_map_ui_get_city_list":
            // An int8 map_area_id, then two lists of full map tiles.
            var recv_map_ui_get_city_list_result = new recv_map_ui_get_city_list
            {
                map_area_id = getint8(buf, ref temp), 
                map_list = getlist<proto_map_info>("proto_map_info", buf, ref temp), 
                task_map_list = getlist<proto_map_info>("proto_map_info", buf, ref temp), 
            };
            return recv_map_ui_get_city_list_result;
        case "recv_ref_hide":
            var recv_ref_hide_result = new recv_ref_hide
            {
                id = getint64(buf, ref temp), 
                sort = getint32(buf, ref temp), 
            };
            return recv_ref_hide_result;
        case "recv_guild_invite":
            var recv_guild_invite_result = new recv_guild_invite
            {
                user_guild_id = getint64(buf, ref temp), 
                guild_name = getstring(buf, ref temp), 
                user_name = getstring(buf, ref temp), 
                user_id = getint64(buf, ref temp), 
            };
            return recv_guild_invite_result;
        case "recv_add_friend_message":
            var recv_add_friend_message_result = new recv_add_friend_message
            {
                user_id = getint64(buf, ref temp), 
                user_name = getstring(buf, ref temp), 
            };
            return recv_add_friend_message_result;
        case "recv_agree_guild_invite":
            var recv_agree_guild_invite_result = new recv_agree_guild_invite
            {
                result = getint32(buf, ref temp), 
            };
            return recv_agree_guild_invite_result;
        case "recv_ref_friend_back":
            var recv_ref_friend_back_result = new recv_ref_friend_back
            {
                friend_id_list = getlist<long>("int64", buf, ref temp), 
                back_id_list = getlist<long>("int64", buf, ref temp), 
            };
            return recv_ref_friend_back_result;
        case "recv_goods_list_message":
            var recv_goods_list_message_result = new recv_goods_list_message
            {
                goods_list = getlist<proto_goods_info>("proto_goods_info", buf, ref temp), 
            };
            return recv_goods_list_message_result;
        case "recv_send_step":
            var recv_send_step_result = new recv_send_step
            {
                new_step = getint32(buf, ref temp), 
                new_step_sort_id = getint8(buf, ref temp), 
            };
            return recv_send_step_result;
        case "recv_world_chat":
            var recv_world_chat_result = new recv_world_chat
            {
                content_list = getlist<proto_chat_info>("proto_chat_info", buf, ref temp), 
            };
            return recv_world_chat_result;
        case "recv_battle_open":
            // Strings and numbers alternate across eight fields. is_index is the last one.
            var recv_battle_open_result = new recv_battle_open
            {
                battle_id = getint64(buf, ref temp), 
                targer_name = getstring(buf, ref temp), 
                battle_type = getint16(buf, ref temp), 
                battle_type_name = getstring(buf, ref temp), 
                camps = getint64(buf, ref temp), 
                atk_name = getstring(buf, ref temp), 
                atk_user_id = getint64(buf, ref temp), 
                is_index = getbool(buf, ref temp), 
            };
            return recv_battle_open_result;
        case "recv_get_button_list":
            var recv_get_button_list_result = new recv_get_button_list
            {
                button_list = getlist<proto_button_info>("proto_button_info", buf, ref temp), 
            };
            return recv_get_button_list_result;
        case "recv_reconnection":
            var recv_reconnection_result = new recv_reconnection
            {
                result = getint32(buf, ref temp), 
            };
            return recv_reconnection_result;
        case "recv_remove_chat":
            var recv_remove_chat_result = new recv_remove_chat
            {
                mission_id = getint64(buf, ref temp), 
            };
            return recv_remove_chat_result;
        case "recv_update_user_name":
            var recv_update_user_name_result = new recv_update_user_name
            {
                result = getint32(buf, ref temp), 
            };
            return recv_update_user_name_result;
        case "recv_client_result":
            var recv_client_result_result = new recv_client_result
            {
                result = getint32(buf, ref temp), 
                user_pay_id = getint64(buf, ref temp), 
                user_id = getint64(buf, ref temp), 
                rmb = getint32(buf, ref temp), 
                pay_game_id = getint32(buf, ref temp), 
            };
            return recv_client_result_result;
        case "recv_ref_fun_list":
            var recv_ref_fun_list_result = new recv_ref_fun_list
            {
                fun_list = getlist<proto_fun_info>("proto_fun_info", buf, ref temp), 
            };
            return recv_ref_fun_list_result;
        case "recv_user_set":
            var recv_user_set_result = new recv_user_set
            {
                result = getint32(buf, ref temp), 
            };
            return recv_user_set_result;
        case "recv_get_shop_rebate":
            var recv_get_shop_rebate_result = new recv_get_shop_rebate
            {
                rebate = getint32(buf, ref temp), 
            };
            return recv_get_shop_rebate_result;
        case "recv_ref_special_task_list":
            var recv_ref_special_task_list_result = new recv_ref_special_task_list
            {
                special_task_list = getlist<proto_task_info>("proto_task_info", buf, ref temp), 
            };
            return recv_ref_special_task_list_result;
        case "recv_update_push":
            var recv_update_push_result = new recv_update_push
            {
                result = getint32(buf, ref temp), 
                push_id = getstring(buf, ref temp), 
            };
            return recv_update_push_result;
        case "recv_ref_open_unlock":
            var recv_ref_open_unlock_result = new recv_ref_open_unlock
            {
                fun_id = getint16(buf, ref temp), 
            };
            return recv_ref_open_unlock_result;
        case "recv_active_remind_type_list":
            var recv_active_remind_type_list_result = new recv_active_remind_type_list
            {
                type_list = getlist<proto_active_remind_type_info>("proto_active_remind_type_info", buf, ref temp), 
            };
            return recv_active_remind_type_list_result;
        case "recv_ref_socket_head":
            // A single int32 socket_head.
            var recv_ref_socket_head_result = new recv_ref_socket_head
            {
                socket_head = getint32(buf, ref temp), 
            };
            return recv_ref_socket_head_result;
        case "recv_bind_game_center":
            var recv_bind_game_center_result = new recv_bind_game_center
            {
                result = getint32(buf, ref temp), 
            };
            return recv_bind_game_center_result;
        case "recv_get_goods_x_y":
            var recv_get_goods_x_y_result = new recv_get_goods_x_y
            {
                x = getint32(buf, ref temp), 
                y = getint32(buf, ref temp), 
                map_area_id = getint8(buf, ref temp), 
            };
            return recv_get_goods_x_y_result;
        // The primitive aliases are reached when a flag is true for a bare value, such as a list
        // element decoded by name. Each case boxes the value read by the matching reader. Example:
        // "int16" with a flag byte of 1 at offset 7 reads the short starting at offset 8.
        case "bool":
             return getbool(buf, ref temp);
        // A present float is boxed as float, the same type the absent branch returns as (float)0.
        case "float":
             return getfloat(buf, ref temp);
        // "int8" boxes whatever getint8 returns, which the absent branch mirrors with (sbyte)0 and
        // the "int8" lists declare as List<sbyte>.
        case "int8":
             return getint8(buf, ref temp);
        case "int16":
             return getint16(buf, ref temp);
        case "int32":
             return getint32(buf, ref temp);
        case "int64":
             return getint64(buf, ref temp);
        // A present string is returned as getstring produced it. Only an absent one is turned into
        // string.Empty above.
        case "string":
            return getstring(buf, ref temp);
        // Any name not listed throws ArgumentOutOfRangeException with the name as its parameter
        // name, after the presence byte has already been consumed. That includes a misspelled name
        // in a getobj or getlist call above, or one with different casing, since string switches
        // compare ordinally.
        default:
            throw new ArgumentOutOfRangeException(DD);
    }
    }
    }
}
