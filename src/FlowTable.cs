/*
 * Builds the screen-flow table that the rest of the app navigates by name. DoInitialize first sets
 * InitStateName and the icon labels. It then works through a long run of scoped blocks. Each block
 * defines an entry delegate and registers one screen, sometimes under two names, using hasScreen,
 * addScreen, an Options write, the InitStateName fallback and, for some screens, addScreenBinder.
 * The delegates are passed to addScreen rather than called. Each one rebuilds its screen's menu,
 * hint tape, bottom bar and title. Screens reach each other only through name strings in
 * ChangeScreen, menu targets, event handlers and Options values, so every such string must match a
 * registered name character for character.
 */
using AppFlow;
using System;
using UnityEngine;

/// <summary>
/// Screen-flow table. DoInitialize registers every named screen with its title, per-screen setup
/// delegate, option keys and, for some screens, a controller type. Serializable so Unity can store
/// the table as data on the component.
/// </summary>
[System.Serializable]
public class FlowTable : FlowBase2 {

   /// <summary>
   /// Builds the whole table in one pass. Each block first checks the name with hasScreen and then
   /// calls addScreen, so a name that is already taken throws during start-up instead of silently
   /// replacing an earlier screen. The order of the blocks is only the order of registration.
   /// </summary>
   protected override void
      DoInitialize()
   {
      /// fields =!=!=!=!
      InitStateName = "my_room";
      /// icon descriptions =!=!=!=!
      setIconDescription( "icon_home"  , "マイルーム"   );
      // Each call pairs an icon key with the label shown for it, for example icon_exit with 外出
      // (going out). The keys are the same strings later passed to setBottomIcon. Renaming an icon
      // therefore means changing it here and in every bar that uses it.
      setIconDescription( "icon_exit"  , "外出"     );
      setIconDescription( "icon_gosei" , "合成"     );
      setIconDescription( "icon_shop"  , "ショップ"   );
      setIconDescription( "icon_smaho" , "メニュー"   );
      setIconDescription( "icon_return", "戻る"     );
      setIconDescription( "icon_friend", "仲間"     );
      setIconDescription( "icon_apply" , "申請中"    );
      // icon_request and icon_saerch are used by the friend-list bar further down, not by the
      // five-slot main bar. The key icon_saerch must keep this exact spelling, because the bar
      // passes the same string.
      setIconDescription( "icon_request", "リクエスト"  );
      setIconDescription( "icon_saerch", "仲間を探す"  );
      setIconDescription( "icon_shop"  , "ショップ"   );
      /// /icon descriptions =!=!=!=!

      /// scripts =!=!=!=!
      /// script ----------------------------------------
      {
         // The setup delegate runs when the screen is entered, not now. Menu entries, bottom icons
         // and the title it sets are rebuilt on each entry.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "ミッション",   "ミッション", false );
            // Label and target are the same string in both entries. The targets ミッション (mission)
            // and バトル (battle) are screens registered by later blocks under exactly these names.
            addMenuToMainWindow( "バトル",     "バトル",   false );
            /// 編集ショートカット
            addMenuToMainWindow( "garrodex", "my_room", false );
            // マイルームへ (to my room) targets s_myroom, a different string from my_room. Many mission
            // and battle screens below use this same target for their way back, so changing it
            // here alone leaves them pointing at the old name.
            addMenuToMainWindow( "マイルームへ",  "s_myroom", false );

            // Bottom icons take consecutive slots starting at 0. index is bumped after each call,
            // so reordering the calls reorders the bar.
            int index = 0;
            // The last argument is the is_enabled_main flag. Every icon on this screen passes
            // false.
            setBottomIcon( index, "icon_home",  delegate () { ChangeScreen( "s_title"  ); }, false/*is_enabled_main*/ );
            // index is now 1, so the next icon goes into slot 1. Each increment is what moves the
            // bar forward. Leaving one out would pass the same slot index to two setBottomIcon
            // calls.
            index++;
            // The target string is captured in the lambda and only passed to ChangeScreen when the
            // icon is tapped, so a misspelled name shows up on tap, not during registration.
            setBottomIcon( index, "icon_shot_S", delegate () { ChangeScreen( "s_myroom" ); }, false/*is_enabled_main*/ );
            index++;
            setBottomIcon( index, "icon_grap_S", delegate () { ChangeScreen( "s_title"  ); }, false/*is_enabled_main*/ );
            index++;
            
            // The title set on entry and the title given to addScreen below are separate literals.
            // Editing one does not change the other.
            setScreenTitle( /*ここにタイトル*/"ミッション/バトル" );

            /// /end =!=!=!
         };

         // Only the primary name is checked here. The Japanese alias registered below reuses the
         // same delegate, so an edit to screen_func affects both names.
         if (hasScreen( "mission_or_battle" ))
            throw new Exception( "duplicate name 'mission_or_battle'" );

         // addScreen returns the state, and its Options are written in place. Every screen in this
         // table gets the same "______" entry.
         addScreen( "mission_or_battle",
                    /*[optional] screen title    */ "ミッション/バトル",
                    /*[optional] script*/ screen_func )
                    .Options[ "______" ] = "_____";

         // 下位互換
         addScreen( "ミッション/バトル",
                    /*[optional] screen title    */ "ミッション/バトル",
                    /*[optional] script*/ screen_func )
                    .Options[ "______" ] = "_____";
         // /下位互換

         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "mission_or_battle";
      }

      /// script ----------------------------------------
      {
         // Mission screen. It has two menu entries and no bottom bar. It uses the same block shape
         // as the one above but registers no alias.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "ステージ選択",      "ステージ選択",     false );
            // The menu entry to 'my room' recurs on most mission and battle screens, and every
            // copy targets s_myroom, so a rename of that target touches all of them.
            addMenuToMainWindow( "マイルームへ",       "s_myroom",       false );

            // Title text ミッション (mission). It is the same string as the screen name registered
            // below.
            setScreenTitle( /*ここにタイトル*/"ミッション" );

            /// /end =!=!=!
         };

         // Duplicate check must come before addScreen. Once added, a second registration under the
         // same name would no longer be caught here.
         if (hasScreen( "ミッション" ))
            throw new Exception( "duplicate name 'ミッション'" );

         // addScreen takes the name, the title and the delegate, in that order. Here the name and
         // the title are the same string.
         addScreen( "ミッション",
                    /*[optional] screen title    */ "ミッション",
                    /*[optional] script*/ screen_func )
                    .Options[ "______" ] = "_____";

         // InitStateName was set to "my_room" at the top of this method, so this fallback only
         // applies while the name is still null or empty.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "ミッション";
      }

      /// script ----------------------------------------
      {
         // Stage select. Its menu leads to ミッション選択 (mission select), registered in the next block.
         // The mission screens chain ミッション → ステージ選択 → ミッション選択 → ミッション詳細 → 通常ミッション.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "ミッション選択",     "ミッション選択",   false );
            // Each block declares its own screen_func in its own braces. That is why the same
            // local name can be reused in every block without a compile error, and why each
            // delegate captures only its own locals.
            addMenuToMainWindow( "マイルームへ",       "s_myroom",       false );

            // setScreenTitle sets the title text. A mistyped title here only changes what is
            // shown, not navigation.
            setScreenTitle( /*ここにタイトル*/"ステージ選択" );

            /// /end =!=!=!
         };

         // The name checked must be the exact name passed to addScreen on the next statement. If
         // the two literals drift apart, the check guards a different name than the one
         // registered.
         if (hasScreen( "ステージ選択" ))
            throw new Exception( "duplicate name 'ステージ選択'" );

         // A name repeated in another block makes hasScreen above throw before this call, so
         // DoInitialize stops and no block after that point registers anything.
         addScreen( "ステージ選択",
                    /*[optional] screen title    */ "ステージ選択",
                    /*[optional] script*/ screen_func )
                    .Options[ "______" ] = "_____";

         // The candidate written here is this block's own screen name. The same pattern repeats
         // after every registration.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "ステージ選択";
      }

      /// script ----------------------------------------
      {
         // Mission select branches two ways: ミッション詳細 (mission detail) continues the normal path,
         // and ボスミッション (boss mission) enters the boss chain registered further down.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "ミッション詳細",      "ミッション詳細",    false );
            // ボスミッション is registered much later in the method. Order of blocks does not matter for
            // this menu entry, because the target string is only resolved when the entry is used.
            addMenuToMainWindow( "ボスミッション",      "ボスミッション",    false );
            addMenuToMainWindow( "マイルームへ",        "s_myroom",      false );

            // Title ミッション選択 (mission select).
            setScreenTitle( /*ここにタイトル*/"ミッション選択" );

            /// /end =!=!=!
         };

         // The thrown message embeds the name between single quotes, for example duplicate name
         // 'ミッション選択', so the failing block can be found by searching for that text.
         if (hasScreen( "ミッション選択" ))
            throw new Exception( "duplicate name 'ミッション選択'" );

         // Registers mission select with the same name, title and options shape as the previous
         // screens.
         addScreen( "ミッション選択",
                    /*[optional] screen title    */ "ミッション選択",
                    /*[optional] script*/ screen_func )
                    .Options[ "______" ] = "_____";

         // Same fallback as in every block: the name is used only if InitStateName is still null
         // or empty.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "ミッション選択";
      }

      /// script ----------------------------------------
      {
         // Mission detail has one forward entry, 通常ミッション (normal mission), plus the usual way back
         // to the room.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "通常ミッション",   "通常ミッション",   false );
            // Back-to-room entry, same target as the other mission screens.
            addMenuToMainWindow( "マイルームへ",     "s_myroom",       false );

            // Title ミッション詳細 (mission detail).
            setScreenTitle( /*ここにタイトル*/"ミッション詳細" );

            /// /end =!=!=!
         };

         // Guard for the mission detail name, checked before it is added.
         if (hasScreen( "ミッション詳細" ))
            throw new Exception( "duplicate name 'ミッション詳細'" );

         // The screen name, the title and the menu label in the previous block are three separate
         // copies of the same text, and all three must stay identical for the link to work.
         addScreen( "ミッション詳細",
                    /*[optional] screen title    */ "ミッション詳細",
                    /*[optional] script*/ screen_func )
                    .Options[ "______" ] = "_____";

         // Candidate initial screen: mission detail.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "ミッション詳細";
      }

      /// script ------------------------
      {
         // Normal mission. 実行 (run) goes to s_mission_normal_play. The second entry goes to the
         // screen for running without enough action points, registered in the next block.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "実行",          "s_mission_normal_play",  false );
            // The menu label and the target screen name are separate arguments. Here they match,
            // and the target must be a name registered somewhere in this table.
            addMenuToMainWindow( "実行(行動力不足)",  "実行(行動力不足)",      false );
            // Back-to-room entry. It is listed last, so it appears after the two run options if
            // the menu keeps call order.
            addMenuToMainWindow( "マイルームへ",     "s_myroom",           false );

            // Title 通常ミッション (normal mission).
            setScreenTitle( /*ここにタイトル*/"通常ミッション" );

            /// /end =!=!=!
         };

         // The parentheses in the next block's name are ordinary characters. Only this block's
         // name, 通常ミッション, is checked here.
         if (hasScreen( "通常ミッション" ))
            throw new Exception( "duplicate name '通常ミッション'" );

         // The unusual indentation of the arguments does not change the call. It is the same
         // three-argument form.
         addScreen( "通常ミッション",
                                           /*[optional] screen title    */ "通常ミッション",
            /*[optional] script*/ screen_func )
            .Options[ "______" ] = "_____";

         // Candidate initial screen: normal mission.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "通常ミッション";
      }

      /// script -----------------
      {
         // Not-enough-action-points screen. It offers the shop screen and the way back, so running
         // out leads toward buying rather than back into the mission.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "ショップ",   "ショップ", false );
            // Back-to-room entry, same as above.
            addMenuToMainWindow( "マイルームへ",  "s_myroom", false );

            // The title includes the parenthesised suffix so it matches the screen name exactly.
            setScreenTitle( /*ここにタイトル*/"実行(行動力不足)" );

            /// /end =!=!=!
         };

         // The parentheses are part of the name, so hasScreen, addScreen and the menu entry in the
         // normal-mission block must all contain them.
         if (hasScreen( "実行(行動力不足)" ))
            throw new Exception( "duplicate name '実行(行動力不足)'" );

         // Registers the not-enough-points screen.
         addScreen( "実行(行動力不足)",
                    /*[optional] screen title    */ "実行(行動力不足)",
                    /*[optional] script*/ screen_func )
                    .Options[ "______" ] = "_____";

         // Candidate initial screen with the parenthesised name.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "実行(行動力不足)";
      }

      /// script ----------------------------------------
      {
         // Same five-slot bar as the main hub screens: home, exit, gosei, shop, smaho in slots 0
         // to 4.
         Action screen_func = delegate() {
            // 次へ (next) takes the player straight to my_room, the same place as slot 0 of the bar
            // below.
            addMenuToMainWindow( "次へ",       "my_room",            false );
            // index is declared inside the delegate, so it starts at 0 on every entry rather than
            // continuing from a previous visit.
            int index = 0;
            // Here the increment shares the line with the call. The effect is the same as the
            // separate index++ lines elsewhere.
            setBottomIcon(  index, "icon_home" , delegate () { ChangeScreen( "my_room"         ); }, false );  index++;
            setBottomIcon(  index, "icon_exit" , delegate () { ChangeScreen( "world_area_select"   ); }, false );  index++;
            setBottomIcon(  index, "icon_gosei", delegate () { ChangeScreen( "gousei_select"       ); }, false );  index++;
            setBottomIcon(  index, "icon_shop" , delegate () { ChangeScreen( "shop_gacha"          ); }, false );  index++;
            setBottomIcon(  index, "icon_smaho", delegate () { ChangeScreen( "sumaho_select"       ); }, false );  index++;
            // The title has spaces, while the primary screen name below uses underscores.
            setScreenTitle( "end of mission" );
         };

         // Registered under the underscore name and, below, under a spaced alias. Both point at
         // the same delegate and title.
         if (hasScreen( "end_of_mission" ))
            throw new Exception( "duplicate name 'end_of_mission'" );

         // The short form of addScreen: name, title, delegate.
         addScreen(  "end_of_mission", "end of mission", screen_func )
            .Options["______"] = "_____";

         // The alias is not passed through hasScreen, so this call does not guard it against
         // duplicates.
         addScreen(  "end of mission", "end of mission", screen_func )
            .Options["______"] = "_____";

         // The fallback candidate is the underscore name, not the spaced alias.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "end_of_mission";
      }

      /// script -----------------------
      {
         // Item-obtained screen (アイテム入手). Its only entry is back to the room. The next three
         // result screens use the same one-entry shape.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "マイルームへ", "s_myroom", false );

            // Title アイテム入手 (item obtained).
            setScreenTitle( /*ここにタイトル*/"アイテム入手" );

            /// /end =!=!=!
         };

         // Guard for the item-obtained name.
         if (hasScreen( "アイテム入手" ))
            throw new Exception( "duplicate name 'アイテム入手'" );

         // Registers the item-obtained screen with the shared option entry.
         addScreen( "アイテム入手",
                    /*[optional] screen title    */ "アイテム入手",
                    /*[optional] script*/ screen_func )
                    .Options[ "______" ] = "_____";

         // Candidate initial screen: item obtained.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "アイテム入手";
      }

      /// script ---------------------
      {
         // Slot-event screen (スロット発生), with the same single back-to-room entry.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "マイルームへ", "s_myroom", false );

            // Title スロット発生 (slot event).
            setScreenTitle( /*ここにタイトル*/"スロット発生" );

            /// /end =!=!=!
         };

         // Guard for the slot-event name.
         if (hasScreen( "スロット発生" ))
            throw new Exception( "duplicate name 'スロット発生'" );

         // Registers the slot-event screen.
         addScreen( "スロット発生",
                    /*[optional] screen title    */ "スロット発生",
                    /*[optional] script*/ screen_func )
                    .Options[ "______" ] = "_____";

         // Candidate initial screen: slot event.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "スロット発生";
      }

      /// script --------------------------
      {
         // Level-up screen (レベルアップ), again with only the way back to the room.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "マイルームへ", "s_myroom", false );

            // Title レベルアップ (level up).
            setScreenTitle( /*ここにタイトル*/"レベルアップ" );

            /// /end =!=!=!
         };

         // Guard for the level-up name.
         if (hasScreen( "レベルアップ" ))
            throw new Exception( "duplicate name 'レベルアップ'" );

         // Registers the level-up screen.
         addScreen( "レベルアップ",
            /*[optional] screen title    */ "レベルアップ",
            /*[optional] script*/ screen_func )
            .Options[ "______" ] = "_____";

         // Candidate initial screen: level up.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "レベルアップ";
      }

      /// script ----------------------------
      {
         // Mission-complete screen. The percent sign is part of the name and title.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "マイルームへ", "s_myroom", false );

            // In a C# string literal the % sign needs no escaping, so the title matches the name
            // exactly.
            setScreenTitle( /*ここにタイトル*/"ミッション100%" );

            /// /end =!=!=!
         };

         // hasScreen, addScreen and the fallback all use the identical literal ミッション100%. A
         // variant spelling in any of them would separate the check from the registration.
         if (hasScreen( "ミッション100%" ))
            throw new Exception( "duplicate name 'ミッション100%'" );

         // Registers the 100 percent screen.
         addScreen( "ミッション100%",
                    /*[optional] screen title    */ "ミッション100%",
                    /*[optional] script*/ screen_func )
            .Options[ "______" ] = "_____";

         // Candidate initial screen: the 100 percent screen.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "ミッション100%";
      }

      /// script ---------------------
      {
         // Boss mission. It offers 突入確認 (entry confirmation) to go on, or ショップ (shop). There is no
         // back-to-room entry on this screen.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "突入確認",    "突入確認", false );
            // The shop target is the Japanese-named ショップ screen registered further down, not
            // shop_gacha.
            addMenuToMainWindow( "ショップ",     "ショップ", false );

            // Title ボスミッション (boss mission).
            setScreenTitle( /*ここにタイトル*/"ボスミッション" );

            /// /end =!=!=!
         };

         // Guard for the boss mission name.
         if (hasScreen( "ボスミッション" ))
            throw new Exception( "duplicate name 'ボスミッション'" );

         // Registers boss mission.
         addScreen( "ボスミッション",
            /*[optional] screen title    */ "ボスミッション",
            /*[optional] script*/ screen_func )
            .Options[ "______" ] = "_____";

         // Candidate initial screen: boss mission.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "ボスミッション";
      }

      /// script ---------------------
      {
         // Entry confirmation is the hub of the boss chain. ボスと戦う (fight the boss) goes forward,
         // while 変更 (change) and 仲間一覧 (companion list) each lead to a screen whose only entry
         // returns here.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "ボスと戦う",  "ボスと戦う",  false );
            // 変更 is a short screen name. Its block further down has a single entry back to 突入確認.
            addMenuToMainWindow( "変更",      "変更",    false );
            // 仲間一覧 likewise returns only to 突入確認, which keeps the player inside the confirmation
            // loop.
            addMenuToMainWindow( "仲間一覧",    "仲間一覧",  false );

            // Title 突入確認 (entry confirmation).
            setScreenTitle( /*ここにタイトル*/"突入確認" );

            /// /end =!=!=!
         };

         // Guard for the entry-confirmation name, which several other screens target.
         if (hasScreen( "突入確認" ))
            throw new Exception( "duplicate name '突入確認'" );

         // Registers entry confirmation. Its name is the return target of 変更, 仲間一覧, ボスミッション and
         // ボス戦敗北.
         addScreen( "突入確認",
            /*[optional] screen title    */ "突入確認",
            /*[optional] script*/ screen_func )
            .Options[ "______" ] = "_____";

         // Candidate initial screen: entry confirmation.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "突入確認";
      }

      /// script -------------------
      {
         // Fight-the-boss screen. Its single entry advances to the boss intro.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "ボスイントロ",  "ボスイントロ",  false );

            // Title ボスと戦う (fight the boss).
            setScreenTitle( /*ここにタイトル*/"ボスと戦う" );

            /// /end =!=!=!
         };

         // Guard for the fight-the-boss name.
         if (hasScreen( "ボスと戦う" ))
            throw new Exception( "duplicate name 'ボスと戦う'" );

         // Registers fight the boss.
         addScreen( "ボスと戦う",
            /*[optional] screen title    */ "ボスと戦う",
            /*[optional] script*/ screen_func )
            .Options[ "______" ] = "_____";

         // Candidate initial screen: fight the boss.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "ボスと戦う";
      }

      /// script ------------------
      {
         // Boss intro. It moves on to the controls explanation before play starts.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "ボス戦操作説明",   "ボス戦操作説明", false );

            // Title ボスイントロ (boss intro).
            setScreenTitle( /*ここにタイトル*/"ボスイントロ" );

            /// /end =!=!=!
         };

         // The name ボスイントロ is distinct from the ASCII boss_intro registered later. The two are
         // separate screens with different entry delegates.
         if (hasScreen( "ボスイントロ" ))
            throw new Exception( "duplicate name 'ボスイントロ'" );

         // Registers the Japanese-named boss intro.
         addScreen( "ボスイントロ",
            /*[optional] screen title    */ "ボスイントロ",
            /*[optional] script*/ screen_func )
            .Options[ "______" ] = "_____";

         // Candidate initial screen: the Japanese-named boss intro.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "ボスイントロ";
      }

      /// script ---------------------
      {
         // Controls explanation. バトル開始 (start battle) goes to s_boss_play, the same target that
         // boss_intro's button_battle handler uses.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "バトル開始",   "s_boss_play",  false );

            // Title ボス戦操作説明 (boss battle controls).
            setScreenTitle( /*ここにタイトル*/"ボス戦操作説明" );

            /// /end =!=!=!
         };

         // Guard for the controls-explanation name.
         if (hasScreen( "ボス戦操作説明" ))
            throw new Exception( "duplicate name 'ボス戦操作説明'" );

         // Registers the controls explanation.
         addScreen( "ボス戦操作説明",
            /*[optional] screen title    */ "ボス戦操作説明",
            /*[optional] script*/ screen_func )
            .Options[ "______" ] = "_____";

         // Candidate initial screen: controls explanation.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "ボス戦操作説明";
      }

      /// script -------------
      {
         // Change screen. Its only entry returns to entry confirmation.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "突入確認",    "突入確認", false );

            // Title 変更 (change).
            setScreenTitle( /*ここにタイトル*/"変更" );

            /// /end =!=!=!
         };

         // Guard for the short name 変更.
         if (hasScreen( "変更" ))
            throw new Exception( "duplicate name '変更'" );

         // Registers the change screen.
         addScreen( "変更",
            /*[optional] screen title    */ "変更",
            /*[optional] script*/ screen_func )
            .Options[ "______" ] = "_____";

         // Candidate initial screen: change.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "変更";
      }

      /// script ---------------
      {
         // Companion list, with the same single return to entry confirmation as the change screen.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "突入確認",    "突入確認", false );

            // Title 仲間一覧 (companion list).
            setScreenTitle( /*ここにタイトル*/"仲間一覧" );

            /// /end =!=!=!
         };

         // Guard for the companion-list name.
         if (hasScreen( "仲間一覧" ))
            throw new Exception( "duplicate name '仲間一覧'" );

         // Registers the companion list.
         addScreen( "仲間一覧",
            /*[optional] screen title    */ "仲間一覧",
            /*[optional] script*/ screen_func )
            .Options[ "______" ] = "_____";

         // Candidate initial screen: companion list.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "仲間一覧";
      }

      /// script ----------------------
      {
         // End of boss. 勝利 (win) and 敗北 (loss) go to boss_result_win and boss_result_lose, which
         // are registered further down with their own layouts.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "勝利",   "boss_result_win",   false );
            // boss_result_lose is the result screen that opens the retry popup and has the
            // ScreenBossResultLose binder.
            addMenuToMainWindow( "敗北",   "boss_result_lose",  false );

            // The spaced title matches the alias registered below, not the underscore name.
            setScreenTitle( /*ここにタイトル*/"end of boss" );

            /// /end =!=!=!
         };

         // Only the underscore name passes through hasScreen, as with end_of_mission.
         if (hasScreen( "end_of_boss" ))
            throw new Exception( "duplicate name 'end_of_boss'" );

         // Primary registration under the underscore name.
         addScreen( "end_of_boss",
                    /*[optional] screen title    */ "end of boss",
                    /*[optional] script*/ screen_func )
            .Options[ "______" ] = "_____";

         // The spaced alias shares the delegate registered just above.
         addScreen( "end of boss",
                    /*[optional] screen title    */ "end of boss",
                    /*[optional] script*/ screen_func )
                    .Options[ "______" ] = "_____";

         // The candidate is the underscore name.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "end_of_boss";
      }

      /// script -------------------------
      {
         // Boss win (ボス戦勝利) returns to the room.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "マイルームへ", "s_myroom", false );

            // Title ボス戦勝利 (boss battle won).
            setScreenTitle( /*ここにタイトル*/"ボス戦勝利" );

            /// /end =!=!=!
         };

         // Guard for the boss-win name.
         if (hasScreen( "ボス戦勝利" ))
            throw new Exception( "duplicate name 'ボス戦勝利'" );

         // Registers boss win.
         addScreen( "ボス戦勝利",
            /*[optional] screen title    */ "ボス戦勝利",
            /*[optional] script*/ screen_func )
            .Options[ "______" ] = "_____";

         // Candidate initial screen: boss win.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "ボス戦勝利";
      }

      /// script -------------
      {
         // Boss loss (ボス戦敗北). It offers a retry through entry confirmation or a visit to the shop,
         // the same two targets as the boss mission screen.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "突入確認",    "突入確認", false );
            // Shop target, identical to the one on the boss mission screen.
            addMenuToMainWindow( "ショップ",     "ショップ", false );

            // Title ボス戦敗北 (boss battle lost).
            setScreenTitle( /*ここにタイトル*/"ボス戦敗北" );

            /// /end =!=!=!
         };

         // Guard for the boss-loss name. The escape screen in the next block targets this exact
         // string.
         if (hasScreen( "ボス戦敗北" ))
            throw new Exception( "duplicate name 'ボス戦敗北'" );

         // Registers boss loss.
         addScreen( "ボス戦敗北",
            /*[optional] screen title    */ "ボス戦敗北",
            /*[optional] script*/ screen_func )
            .Options[ "______" ] = "_____";

         // Candidate initial screen: boss loss.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "ボス戦敗北";
      }

      /// script -------
      {
         // Escape screen. Its only entry leads to the boss-loss screen, so running away ends on
         // the same screen as losing.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "ボス戦敗北",  "ボス戦敗北",  false );

            // Title ボス戦逃げる (flee boss battle).
            setScreenTitle( /*ここにタイトル*/"ボス戦逃げる" );

            /// /end =!=!=!
         };

         // Guard for the escape name.
         if (hasScreen( "ボス戦逃げる" ))
            throw new Exception( "duplicate name 'ボス戦逃げる'" );

         // Registers the escape screen.
         addScreen( "ボス戦逃げる",
                    /*[optional] screen title    */ "ボス戦逃げる",
                    /*[optional] script*/ screen_func )
                    .Options[ "______" ] = "_____";

         // Candidate initial screen: escape.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "ボス戦逃げる";
      }

      /// script ------------------
      {
         // Battle hub. It offers three ways to pick an opponent: by collection target, by rival,
         // or by close level. Each one feeds into 相手一覧 (opponent list).
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "コレクション狙い",   "コレクション狙い",    false );
            // 因縁の相手 (rival) is registered below with a menu leading to the opponent list.
            addMenuToMainWindow( "因縁の相手",       "因縁の相手",        false );
            // 近いレベル (close level) follows the same path to the opponent list.
            addMenuToMainWindow( "近いレベル",       "近いレベル",        false );
            // Back-to-room entry for the battle hub.
            addMenuToMainWindow( "マイルームへ",      "s_myroom",         false );

            // Title バトル (battle). It is the same string as the menu entry on mission_or_battle
            // that leads here.
            setScreenTitle( /*ここにタイトル*/"バトル" );

            /// /end =!=!=!
         };

         // Guard for the battle name.
         if (hasScreen( "バトル" ))
            throw new Exception( "duplicate name 'バトル'" );

         // Registers the battle hub.
         addScreen( "バトル",
                    /*[optional] screen title    */ "バトル",
                    /*[optional] script*/ screen_func )
                    .Options[ "______" ] = "_____";

         // Candidate initial screen: battle hub.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "バトル";
      }

      /// script -------------------------
      {
         // Collection-target screen. Its forward entry is シリーズ一覧 (series list).
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "シリーズ一覧",   "シリーズ一覧",  false );
            // Back-to-room entry.
            addMenuToMainWindow( "マイルームへ",   "s_myroom",    false );

            // Title コレクション狙い (aim for collection).
            setScreenTitle( /*ここにタイトル*/"コレクション狙い" );

            /// /end =!=!=!
         };

         // Guard for the collection-target name.
         if (hasScreen( "コレクション狙い" ))
            throw new Exception( "duplicate name 'コレクション狙い'" );

         // Registers the collection-target screen.
         addScreen( "コレクション狙い",
            /*[optional] screen title    */ "コレクション狙い",
            /*[optional] script*/ screen_func )
            .Options[ "______" ] = "_____";

         // Candidate initial screen: collection target.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "コレクション狙い";
      }

      /// script ------------------------
      {
         // コレクション一覧 (collection list). It leads to the opponent list like the other battle
         // pickers.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "相手一覧",   "相手一覧",   false );
            // Back-to-room entry.
            addMenuToMainWindow( "マイルームへ", "s_myroom", false );

            // Title コレクション一覧 (collection list).
            setScreenTitle( /*ここにタイトル*/"コレクション一覧" );

            /// /end =!=!=!
         };

         // Guard for the collection-list name.
         if (hasScreen( "コレクション一覧" ))
            throw new Exception( "duplicate name 'コレクション一覧'" );

         // Registers the collection list.
         addScreen( "コレクション一覧",
            /*[optional] screen title    */ "コレクション一覧",
            /*[optional] script*/ screen_func )
            .Options[ "______" ] = "_____";

         // Candidate initial screen: collection list.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "コレクション一覧";
      }

      /// script ------------------
      {
         // Rival screen, with a forward entry to the opponent list.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "相手一覧",   "相手一覧",   false );
            // Back-to-room entry.
            addMenuToMainWindow( "マイルームへ", "s_myroom", false );

            // Title 因縁の相手 (rival).
            setScreenTitle( /*ここにタイトル*/"因縁の相手" );

            /// /end =!=!=!
         };

         // Guard for the rival name.
         if (hasScreen( "因縁の相手" ))
            throw new Exception( "duplicate name '因縁の相手'" );

         // Registers the rival screen.
         addScreen( "因縁の相手",
                    /*[optional] screen title    */ "因縁の相手",
                    /*[optional] script*/ screen_func )
                    .Options[ "______" ] = "_____";

         // Candidate initial screen: rival.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "因縁の相手";
      }

      /// script -------------------
      {
         // Close-level screen, with a forward entry to the opponent list.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "相手一覧",    "相手一覧",   false );
            // Back-to-room entry.
            addMenuToMainWindow( "マイルームへ",  "s_myroom",   false );

            // Title 近いレベル (close level).
            setScreenTitle( /*ここにタイトル*/"近いレベル" );

            /// /end =!=!=!
         };

         // Guard for the close-level name.
         if (hasScreen( "近いレベル" ))
            throw new Exception( "duplicate name '近いレベル'" );

         // Registers the close-level screen.
         addScreen( "近いレベル",
            /*[optional] screen title    */ "近いレベル",
            /*[optional] script*/ screen_func )
            .Options[ "______" ] = "_____";

         // Candidate initial screen: close level.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "近いレベル";
      }

      /// script ------------------------
      {
         // Opponent list. It leads to 戦闘確認 (battle confirmation), the last step before a PvP
         // battle.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "戦闘確認",   "戦闘確認",   false );
            // Back-to-room entry.
            addMenuToMainWindow( "マイルームへ", "s_myroom", false );

            // Title 相手一覧 (opponent list).
            setScreenTitle( /*ここにタイトル*/"相手一覧" );

            /// /end =!=!=!
         };

         // Guard for the opponent-list name. Three picker screens target it.
         if (hasScreen( "相手一覧" ))
            throw new Exception( "duplicate name '相手一覧'" );

         // Registers the opponent list.
         addScreen( "相手一覧",
            /*[optional] screen title    */ "相手一覧",
            /*[optional] script*/ screen_func )
            .Options[ "______" ] = "_____";

         // Candidate initial screen: opponent list.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "相手一覧";
      }

      /// script ---------------------
      {
         // Battle confirmation. バトル開始 goes to s_pvp_intro.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "バトル開始",   "s_pvp_intro",  false );

            // Title 戦闘確認 (battle confirmation).
            setScreenTitle( /*ここにタイトル*/"戦闘確認" );

            /// /end =!=!=!
         };

         // Guard for the battle-confirmation name.
         if (hasScreen( "戦闘確認" ))
            throw new Exception( "duplicate name '戦闘確認'" );

         // Registers battle confirmation.
         addScreen( "戦闘確認",
            /*[optional] screen title    */ "戦闘確認",
            /*[optional] script*/ screen_func )
            .Options[ "______" ] = "_____";

         // Candidate initial screen: battle confirmation.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "戦闘確認";
      }

      /// script --------------------
      {
         // End of battle. Win and loss go to pvp_result_win and pvp_result_lose, mirroring
         // end_of_boss.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "勝利",   "pvp_result_win",   false );
            // pvp_result_lose loads its own loss layout further down.
            addMenuToMainWindow( "敗北",   "pvp_result_lose",  false );

            // The spaced title matches the alias registered below.
            setScreenTitle( /*ここにタイトル*/"end of battle" );

            /// /end =!=!=!
         };

         // Only the underscore name is checked, the same shape as end_of_boss.
         if (hasScreen( "end_of_battle" ))
            throw new Exception( "duplicate name 'end_of_battle'" );

         // Primary registration for end of battle.
         addScreen( "end_of_battle",
                    /*[optional] screen title    */ "end of battle",
                    /*[optional] script*/ screen_func )
            .Options[ "______" ] = "_____";

         // The spaced alias shares the same delegate.
         addScreen( "end of battle",
                    /*[optional] screen title    */ "end of battle",
                    /*[optional] script*/ screen_func )
                    .Options[ "______" ] = "_____";

         // The candidate is the underscore name.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "end_of_battle";
      }

      /// script ---------------------------
      {
         // Collection-obtained screen. It leads to the completion effect, starting a three-screen
         // chain that ends at the completion reward.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "コンプ演出",  "コンプ演出",   false );

            // Title コレクション入手 (collection obtained).
            setScreenTitle( /*ここにタイトル*/"コレクション入手" );

            /// /end =!=!=!
         };

         // Guard for the collection-obtained name.
         if (hasScreen( "コレクション入手" ))
            throw new Exception( "duplicate name 'コレクション入手'" );

         // Registers collection obtained.
         addScreen( "コレクション入手",
                    /*[optional] screen title    */ "コレクション入手",
                    /*[optional] script*/ screen_func )
                    .Options[ "______" ] = "_____";

         // Candidate initial screen: collection obtained.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "コレクション入手";
      }

      /// script ------------------
      {
         // Completion effect (コンプ演出). Its single entry goes on to the reward.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "コンプ報酬",      "コンプ報酬",   false );

            // Title コンプ演出 (completion effect).
            setScreenTitle( /*ここにタイトル*/"コンプ演出" );

            /// /end =!=!=!
         };

         // Guard for the completion-effect name.
         if (hasScreen( "コンプ演出" ))
            throw new Exception( "duplicate name 'コンプ演出'" );

         // Registers the completion effect.
         addScreen( "コンプ演出",
            /*[optional] screen title    */ "コンプ演出",
            /*[optional] script*/ screen_func )
            .Options[ "______" ] = "_____";

         // Candidate initial screen: completion effect.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "コンプ演出";
      }

      /// script ----------------------
      {
         // Completion reward. The chain ends here with a return to the room.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "マイルームへ",  "s_myroom",    false );

            // Title コンプ報酬 (completion reward).
            setScreenTitle( /*ここにタイトル*/"コンプ報酬" );

            /// /end =!=!=!
         };

         // Guard for the completion-reward name.
         if (hasScreen( "コンプ報酬" ))
            throw new Exception( "duplicate name 'コンプ報酬'" );

         // Registers the completion reward. The extra indentation does not affect the call.
         addScreen( "コンプ報酬",
                                           /*[optional] screen title    */ "コンプ報酬",
            /*[optional] script*/ screen_func )
            .Options[ "______" ] = "_____";

         // Candidate initial screen: completion reward.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "コンプ報酬";
      }

      /// script ----------------
      {
         // The Japanese-named shop. It has only the back-to-room entry and is separate from
         // shop_gacha, the shop the bottom bar opens.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "マイルームへ",  "s_myroom", false );

            // Title ショップ (shop).
            setScreenTitle( /*ここにタイトル*/"ショップ" );

            /// /end =!=!=!
         };

         // Guard for the ショップ name, which the boss mission, boss loss and low-points screens
         // target.
         if (hasScreen( "ショップ" ))
            throw new Exception( "duplicate name 'ショップ'" );

         // Registers the Japanese-named shop.
         addScreen( "ショップ",
                    /*[optional] screen title    */ "ショップ",
                    /*[optional] script*/ screen_func )
                    .Options[ "______" ] = "_____";

         // Candidate initial screen: the Japanese-named shop.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "ショップ";
      }

      /// script ---------
      {
         // Home screen. clearAllScreenStates is called on entry, before anything else is set up.
         Action screen_func = delegate() {
            // Runs first so that state left by earlier screens is cleared before the bar and title
            // are rebuilt.
            AppFlow.FlowBase2.clearAllScreenStates();
            // Sets the hint tape to string.Empty, so no hint text carries over from the previous
            // screen.
            setYellowTapeText( string.Empty );
            // GetCommonPanelUI is a static call on SystemProgram. The ui local is used only for
            // the next statement.
            CommonPanelUI ui = SystemProgram.GetCommonPanelUI();
            // The background of the common panel is switched off on the home screen. your_room
            // does the same.
            ui.DisableBackground();
            // The five-slot main bar. Slot 0 is home/my_room, 1 is exit/world_area_select, 2 is
            // gosei/gousei_select, 3 is shop/shop_gacha, and 4 is smaho/sumaho_select. Most
            // screens below repeat it and change only which slot gets true.
            int index = 0;
            // true only on icon_home, the tab for this screen. The other four icons pass false.
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"         );  }, true       );
            index++;
            setBottomIcon( index, "icon_exit" , delegate () { ChangeScreen( "world_area_select"   );  }, false );
            index++;
            setBottomIcon( index, "icon_gosei", delegate () { ChangeScreen( "gousei_select"       );  }, false );
            index++;
            setBottomIcon( index, "icon_shop" , delegate () { ChangeScreen( "shop_gacha"          );  }, false );
            index++;
            setBottomIcon( index, "icon_smaho", delegate () { ChangeScreen( "sumaho_select"       );  }, false );
            index++;
            setScreenTitle( "my_room" );
         };

         {
            // From here on, many blocks hold the name in a local so the check, addScreen, the
            // InitStateName fallback and the binder all use one spelling.
            var state_name = "my_room";
            // With state_name holding "my_room", a second registration would throw with the
            // message duplicate name 'my_room', built by the concatenation below.
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            // The name doubles as the title, so the title shown by addScreen matches the title set
            // on entry.
            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";

            // Same fallback as elsewhere, written on one line.
            if (string.IsNullOrEmpty( InitStateName ))  InitStateName = state_name;

            // Binds the ScreenMyRoom controller type to this state name. The name must already be
            // registered by addScreen above.
            addScreenBinder( state_name, typeof(ScreenMyRoom) );
         }
      }

      /// script --------------------------
      {
         // World area select, the outing tab's first screen.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "外出先のエリアをタップしてください。" );

            // The bar is rebuilt on every entry because index and every setBottomIcon call live
            // inside the delegate.
            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"         ); }, false );
            index++;
            // icon_exit is the only true icon, matching the outing tab this screen belongs to.
            setBottomIcon( index, "icon_exit" , delegate () { ChangeScreen( "world_area_select"   ); }, true  );
            index++;
            setBottomIcon( index, "icon_gosei", delegate () { ChangeScreen( "gousei_select"       ); }, false );
            index++;
            setBottomIcon( index, "icon_shop" , delegate () { ChangeScreen( "shop_gacha"          ); }, false );
            index++;
            setBottomIcon( index, "icon_smaho", delegate () { ChangeScreen( "sumaho_select"       ); }, false );
            index++;

            // The title is the ASCII state name rather than a Japanese label.
            setScreenTitle( /*ここにタイトル*/"world_area_select" );

            /// /end =!=!=!
         };

         {
            // The name is held once in state_name. The check, the registration, the fallback and
            // the binder cannot drift apart.
            var state_name = "world_area_select";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            // Short form again: name, title, delegate. Here title and name are both state_name.
            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenWorldAreaSelect, making this one of the screens with a controller type,
            // unlike the Japanese-named mission screens above.
            addScreenBinder( state_name, typeof(ScreenWorldAreaSelect) );
         }
      }

      /// script -------------
      {
         // Mission select with a flick hint: swipe the panels left or right to choose a mission.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "パネルを左右にフリックしてミッションを選択してください。" );

            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"          ); }, false );
            index++;
            // Mission select also flags icon_exit, so it keeps the outing tab marked.
            setBottomIcon( index, "icon_exit" , delegate () { ChangeScreen( "world_area_select"    ); }, true  );
            index++;
            setBottomIcon( index, "icon_gosei", delegate () { ChangeScreen( "gousei_select"        ); }, false );
            index++;
            setBottomIcon( index, "icon_shop" , delegate () { ChangeScreen( "shop_gacha"           ); }, false );
            index++;
            setBottomIcon( index, "icon_smaho", delegate () { ChangeScreen( "sumaho_select"        ); }, false );
            index++;

            setScreenTitle( /*ここにタイトル*/"mission_select" );

            /// /end =!=!=!
         };

         {
            // mission_select is the return target of boss_intro's back button, the boss loss
            // popup's 'no' button and mission_event_result.
            var state_name = "mission_select";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenMissionSelect to mission_select.
            addScreenBinder( state_name, typeof(ScreenMissionSelect) );
         }
      }

      /// script ------------------
      {
         // Mission event. Six outcome entries, from low action points to 100 percent completion,
         // all target mission_event_result. Only the label differs, so one result screen serves
         // every outcome.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "行動力不足",   "mission_event_result",  false );
            addMenuToMainWindow( "アイテム入手",  "mission_event_result",  false );
            addMenuToMainWindow( "コレクション入手", "mission_event_result",  false );
            addMenuToMainWindow( "スロット発生",  "mission_event_result",  false );
            addMenuToMainWindow( "レベルアップ",  "mission_event_result",  false );
            addMenuToMainWindow( "ミッション100%", "mission_event_result",  false );

            // Title mission_event.
            setScreenTitle( /*ここにタイトル*/"mission_event" );

            /// /end =!=!=!
         };

         // Guard for mission_event.
         if (hasScreen( "mission_event" ))
            throw new Exception( "duplicate name 'mission_event'" );

         // Registered in the one-line form with no binder.
         addScreen(  "mission_event", "mission_event", screen_func ).Options[ "______" ] = "_____";

         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "mission_event";
      }

      /// script ----------------
      {
         // mission_event_result closes the mission loop. 次へ (next) returns to mission_select.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "次へ",    "mission_select",   false );

            // Title mission_event_result.
            setScreenTitle( /*ここにタイトル*/"mission_event_result" );

            /// /end =!=!=!
         };

         // Guard for mission_event_result, which all six entries above target.
         if (hasScreen( "mission_event_result" ))
            throw new Exception( "duplicate name 'mission_event_result'" );

         // Registers the result screen in the multi-line form.
         addScreen( "mission_event_result",
                    /*[optional] screen title    */ "mission_event_result",
                    /*[optional] script*/ screen_func )
                    .Options[ "______" ] = "_____";

         // Candidate initial screen: mission_event_result.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "mission_event_result";
      }

      /// script ---------
      {
         // boss_intro loads its own layout and wires two buttons from it. It also keeps the main
         // bar with the exit slot true.
         Action screen_func = delegate() {
            /// /begin =!=!=!
            loadResource( "UI/mission_select/s_mission_boss_before", null );
            // The handler names must match the buttons in the loaded resource, so they are tied to
            // that asset.
            addEventHandler( "button_battle", delegate() {
               // button_battle goes to s_boss_play, the same target as the controls-explanation
               // screen's start entry.
               ChangeScreen( "s_boss_play" );
            } );
            addEventHandler( "button_back", delegate() {
               // button_back returns to mission_select.
               ChangeScreen( "mission_select" );
            } );

            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"          ); }, false );
            index++;
            // is_enabled_main is true on the exit slot for this boss screen, as on the mission
            // screens.
            setBottomIcon( index, "icon_exit" , delegate () { ChangeScreen( "world_area_select"    ); }, true  );
            index++;
            setBottomIcon( index, "icon_gosei", delegate () { ChangeScreen( "gousei_select"        ); }, false );
            index++;
            setBottomIcon( index, "icon_shop" , delegate () { ChangeScreen( "shop_gacha"           ); }, false );
            index++;
            setBottomIcon( index, "icon_smaho", delegate () { ChangeScreen( "sumaho_select"        ); }, false );
            index++;

            setScreenTitle( /*ここにタイトル*/"boss_intro" );

            /// /end =!=!=!
         };

         // Guard for the ASCII boss_intro, the retry target of the loss popup.
         if (hasScreen( "boss_intro" ))
            throw new Exception( "duplicate name 'boss_intro'" );

         // Registered with no binder. The behaviour comes from the delegate and the loaded
         // resource.
         addScreen(  "boss_intro", "boss_intro", screen_func ).Options[ "______" ] = "_____";

         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "boss_intro";
      }

      /// script ------------------
      {
         // boss_result_win shows a hint tape, loads the win layout, then builds the bar.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "ボスミッション結果勝利画面" );

            // Loads the win layout before the bottom bar is set, as the other result screens do.
            loadResource( "UI/boss/s_boss_result_win", null );

            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"          ); }, false );
            index++;
            setBottomIcon( index, "icon_exit" , delegate () { ChangeScreen( "world_area_select"    ); }, true  );
            index++;
            setBottomIcon( index, "icon_gosei", delegate () { ChangeScreen( "gousei_select"        ); }, false );
            index++;
            setBottomIcon( index, "icon_shop" , delegate () { ChangeScreen( "shop_gacha"           ); }, false );
            index++;
            setBottomIcon( index, "icon_smaho", delegate () { ChangeScreen( "sumaho_select"        ); }, false );
            index++;

            setScreenTitle( /*ここにタイトル*/"boss_result_win" );

            /// /end =!=!=!
         };

          {
            // The extra braces only scope this registration. No local is declared inside them.
            if (hasScreen( "boss_result_win" ))
               throw new Exception( "duplicate name 'boss_result_win'" );

            // Registers boss_result_win, the win target of end_of_boss.
            addScreen( "boss_result_win", "boss_result_win", screen_func ).Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = "boss_result_win";
         }
      }

      /// script -----------------
      {
         // boss_result_lose opens a popup board with a retry question and three choices, then
         // builds the usual bar.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "ボスミッション結果敗北画面" );

            // Each lastOpenedPopup call below refers to the board opened by this call, so it must
            // stay first.
            openPopupBoard( "UI/PopupBoardMain" );
            // Each lastOpenedPopup call returns the board from the openPopupBoard call above.
            // Title is assigned as a property: ボスにまけました (lost to the boss).
            lastOpenedPopup().Title = "ボスにまけました";
            lastOpenedPopup().AddText( "残念でした。");
            lastOpenedPopup().AddText( "再度挑戦する？" );
            // Button text and handler share an index. The three choices are 0 to 2, and a text
            // added without a handler at the same index gets no action.
            lastOpenedPopup().SetButtonText( 0, "はい" );
            // Button 0, はい (yes), retries through boss_intro.
            lastOpenedPopup().AddEventHandler( 0, delegate { ChangeScreen( "boss_intro"       ); } );
            lastOpenedPopup().SetButtonText( 1, "いいえ" );
            // Button 1, いいえ (no), goes back to mission_select.
            lastOpenedPopup().AddEventHandler( 1, delegate { ChangeScreen( "mission_select"   ); } );
            lastOpenedPopup().SetButtonText( 2, "ショップ" );
            // Button 2 opens shop_gacha, the same screen as slot 3 of the bar.
            lastOpenedPopup().AddEventHandler( 2, delegate { ChangeScreen( "shop_gacha"       ); } );

            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"            ); }, false );
            index++;
            setBottomIcon( index, "icon_exit" , delegate () { ChangeScreen( "world_area_select"      ); }, true  );
            index++;
            setBottomIcon( index, "icon_gosei", delegate () { ChangeScreen( "gousei_select"          ); }, false );
            index++;
            setBottomIcon( index, "icon_shop" , delegate () { ChangeScreen( "shop_gacha"             ); }, false );
            index++;
            setBottomIcon( index, "icon_smaho", delegate () { ChangeScreen( "sumaho_select"          ); }, false );
            index++;

            setScreenTitle( /*ここにタイトル*/"boss_result_lose" );

            /// /end =!=!=!
         };

         {
            // state_name pattern. This block also binds a controller.
            var state_name = "boss_result_lose";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // ScreenBossResultLose is bound to this name, alongside the popup built in the
            // delegate.
            addScreenBinder( state_name, typeof(ScreenBossResultLose) );
         }
      }

      /// script -----------------
      {
         // pvp_select. The hint asks the player to choose an opponent. The bar has only two slots.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "対戦相手を選択してください。" );

            int index = 0;
            // Slot 0 is home, with is_enabled_main false.
            setBottomIcon( index,  "icon_home",   delegate () { ChangeScreen( "my_room"   ); }, false );    index++;
            // Only two icons here, so the return icon sits in slot 1 rather than the five-slot
            // layout.
            setBottomIcon( index,  "icon_return", delegate () { ChangeScreen( "\"$$@\""   ); }, true );    index++;

            // Title pvp_select.
            setScreenTitle( /*ここにタイトル*/"pvp_select" );

            /// /end =!=!=!
         };

         {
            var state_name = "pvp_select";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            // Keeps the state so several Options can be set. "select" names the screen that
            // follows choosing an opponent.
            var state      = addScreen(  state_name, state_name, screen_func );
            // The shared option entry is written first on the kept state object.
            state.Options[ "______"  ] = "_____";
            // The value must be a registered screen name, here pvp_vs_kakunin.
            state.Options[ "select"   ] = "pvp_vs_kakunin";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenPvpOpponentSelect.
            addScreenBinder( state_name, typeof(ScreenPvpOpponentSelect) );
         }
      }

      /// script -----------------------------
      {
         // pvp_collection_select. Its two menu entries both target pvp_select, so the chosen item
         // only changes the label that was tapped.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "video『少女にナニが起こったか』", "pvp_select",   false );
            addMenuToMainWindow( "video『魔法少年さとう☆マナブ』",  "pvp_select", false );
            
            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"          ); }, false );
            index++;
            setBottomIcon( index, "icon_exit" , delegate () { ChangeScreen( "world_area_select"    ); }, true  );
            index++;
            setBottomIcon( index, "icon_gosei", delegate () { ChangeScreen( "gousei_select"        ); }, false );
            index++;
            setBottomIcon( index, "icon_shop" , delegate () { ChangeScreen( "shop_gacha"           ); }, false );
            index++;
            setBottomIcon( index, "icon_smaho", delegate () { ChangeScreen( "sumaho_select"        ); }, false );
            index++;

            setScreenTitle( /*ここにタイトル*/"pvp_collection_select" );

            /// /end =!=!=!
         };

         {
            // No binder in this block, unlike pvp_select.
            var state_name = "pvp_collection_select";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            // One-line registration with the shared option entry.
            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";

            // Uses the literal name instead of state_name. Both spellings must stay identical.
            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = "pvp_collection_select";
         }
      }

      /// script ---------
      {
         // pvp_vs_kakunin loads the pre-battle settings layout and uses the two-slot bar.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            loadResource( "UI/pvp_battle_2dui/s_pvp_before_setting1", null );

            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"  ); }, false );       index++;
            // The return slot is the one marked true here.
            setBottomIcon( index, "icon_return" , delegate () { ChangeScreen( "\"$$@\""   ); }, true );    index++;

            // Title pvp_vs_kakunin, the value stored under pvp_select's "select" option.
            setScreenTitle( /*ここにタイトル*/"pvp_vs_kakunin" );

            /// /end =!=!=!
         };

         {
            // pvp_vs_kakunin is registered after pvp_select even though pvp_select names it in
            // Options. The order of blocks does not matter for that link.
            var state_name = "pvp_vs_kakunin";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            // No binder for this screen.
            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;
         }
      }

      /// script --------------
      {
         // pvp_result_win loads the after-battle layout and keeps the main bar with the exit slot
         // true.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            loadResource( "UI/pvp_battle_2dui/s_pvp_after", null );

            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"          ); }, false );
            index++;
            setBottomIcon( index, "icon_exit" , delegate () { ChangeScreen( "world_area_select"    ); }, true  );
            index++;
            setBottomIcon( index, "icon_gosei", delegate () { ChangeScreen( "gousei_select"        ); }, false );
            index++;
            setBottomIcon( index, "icon_shop" , delegate () { ChangeScreen( "shop_gacha"           ); }, false );
            index++;
            setBottomIcon( index, "icon_smaho", delegate () { ChangeScreen( "sumaho_select"        ); }, false );
            index++;

            setScreenTitle( /*ここにタイトル*/"pvp_result_win" );

            /// /end =!=!=!
         };

          {
            // Guard for the PvP win name. end_of_battle targets it.
            if (hasScreen( "pvp_result_win" ))
               throw new Exception( "duplicate name 'pvp_result_win'" );

            // Registers the PvP win screen.
            addScreen(  "pvp_result_win", "pvp_result_win", screen_func  ).Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = "pvp_result_win";
         }
      }

      /// script ---------------
      {
         // pvp_result_lose loads the loss variant of the after-battle layout.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            loadResource( "UI/pvp_battle_2dui/s_pvp_after_lose", null );

            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"          ); }, false );
            index++;
            setBottomIcon( index, "icon_exit" , delegate () { ChangeScreen( "world_area_select"    ); }, true  );
            index++;
            setBottomIcon( index, "icon_gosei", delegate () { ChangeScreen( "gousei_select"        ); }, false );
            index++;
            setBottomIcon( index, "icon_shop" , delegate () { ChangeScreen( "shop_gacha"           ); }, false );
            index++;
            setBottomIcon( index, "icon_smaho", delegate () { ChangeScreen( "sumaho_select"        ); }, false );
            index++;

            setScreenTitle( /*ここにタイトル*/"pvp_result_lose" );

            /// /end =!=!=!
         };

          {
            // Guard for the PvP loss name.
            if (hasScreen( "pvp_result_lose" ))
               throw new Exception( "duplicate name 'pvp_result_lose'" );

            // Registers the PvP loss screen.
            addScreen(  "pvp_result_lose", "pvp_result_lose", screen_func  ).Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = "pvp_result_lose";
         }
      }

      /// script ---------------------
      {
         // adauchi_irai. Its one menu entry goes to world_area_select, and it keeps the main bar.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "次へ", "world_area_select", false );

            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"          ); }, false );
            index++;
            setBottomIcon( index, "icon_exit" , delegate () { ChangeScreen( "world_area_select"    ); }, true  );
            index++;
            setBottomIcon( index, "icon_gosei", delegate () { ChangeScreen( "gousei_select"        ); }, false );
            index++;
            setBottomIcon( index, "icon_shop" , delegate () { ChangeScreen( "shop_gacha"           ); }, false );
            index++;
            setBottomIcon( index, "icon_smaho", delegate () { ChangeScreen( "sumaho_select"        ); }, false );
            index++;

            setScreenTitle( /*ここにタイトル*/"adauchi_irai" );

            /// /end =!=!=!
         };

         // Guard for adauchi_irai.
         if (hasScreen( "adauchi_irai" ))
            throw new Exception( "duplicate name 'adauchi_irai'" );

         // Registered in the one-line form with no binder.
         addScreen(  "adauchi_irai", "adauchi_irai", screen_func ).Options[ "______" ] = "_____";

         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "adauchi_irai";
      }

      /// script ------------------
      {
         Action screen_func = delegate() {
            // The hint states the combine rule shown to the player: one base item plus up to 10
            // material items.
            setYellowTapeText( "『基盤アイテム』1個と『素材アイテム』を複数個(最大10個まで)で合成を行います。" );

            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"          ); }, false );
            index++;
            setBottomIcon( index, "icon_exit" , delegate () { ChangeScreen( "world_area_select"    ); }, false );
            index++;
            // Slot 2, gosei, is the true slot on the combine screens.
            setBottomIcon( index, "icon_gosei", delegate () { ChangeScreen( "gousei_select"        ); }, true  );
            index++;
            setBottomIcon( index, "icon_shop" , delegate () { ChangeScreen( "shop_gacha"           ); }, false );
            index++;
            setBottomIcon( index, "icon_smaho", delegate () { ChangeScreen( "sumaho_select"        ); }, false );
            index++;


            setScreenTitle( /*ここにタイトル*/"gousei_select" );
         };

         {
            var state_name = "gousei_select";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            // The state is kept in a local so several option keys can be written.
            var state      = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______" ] = "_____";
            // Option values are screen names. "gousei_start" leads to gousei_main, registered just
            // below.
            state.Options[ "next"          ] = "item_select_gousei@";
            // A second key, gousei_start, sits alongside next. Each key names a different onward
            // screen.
            state.Options[ "gousei_start"  ] = "gousei_main";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenGouseiSelect.
            addScreenBinder( state_name, typeof(ScreenGouseiSelect) );
         }
      }

      /// script --------------------------
      {
         // gousei_main shows the 'combining' hint and a two-slot bar.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            this.setYellowTapeText( "合成中です" );

            int index = 0;
            // Explicit this. calls behave the same as the unqualified calls elsewhere in this
            // file.
            setBottomIcon( index, "icon_home"  , delegate () { this.ChangeScreen( "my_room"       ); }, false );  index++;
            // The return slot goes to gousei_select, the same screen as both option keys below.
            setBottomIcon( index, "icon_return", delegate () { this.ChangeScreen( "gousei_select" ); }, true  );  index++;

            setScreenTitle( /*ここにタイトル*/"gousei_main" );

            /// /end =!=!=!
         };

         {
            var state_name = "gousei_main";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            // State kept for the next and prev keys.
            var state      = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______" ] = "_____";
            // next and prev both lead back to gousei_select, so the main combine screen always
            // returns to selection.
            state.Options[ "next"   ] = "gousei_select";
            state.Options[ "prev"   ] = "gousei_select";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenGouseiMain.
            addScreenBinder( state_name, typeof(ScreenGouseiMain) );
         }
      }

      /// script ------------------------------
      {
         // item_select_gousei, with only a two-slot bar and title.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"          ); }, false );
            index++;
            setBottomIcon( index, "icon_return" , delegate () { ChangeScreen( "\"$$@\""   ); }, true );    index++;

            setScreenTitle( /*ここにタイトル*/"item_select_gousei" );

            /// /end =!=!=!
         };

         {
            var state_name = "item_select_gousei";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            var state      = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______" ] = "_____";
            // The next value is stored as written.
            state.Options[ "next" ] = "$$@";


            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenGouseiItemSelect.
            addScreenBinder( state_name, typeof(ScreenGouseiItemSelect) );
         }
      }

      /// script ---------------
      {
         // shop_gacha, the shop tab. The hint says switching between the gacha and consumables
         // tabs switches the product list.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "『ガチャ』『消耗品』タブを切り替えると商品一覧が切り替わります。" );

            // Loads the coin and notice panel whose button_tokusho and button_mobacoin events are
            // handled below.
            loadResource( "UI/misc/MobacoinTokusho", null );
            // button_tokusho leads to tokusyo_hyoji, registered further down.
            addEventHandler( "button_tokusho", delegate( ) {
               ChangeScreen( "tokusyo_hyoji" );
            } );
            // button_mobacoin leads to the coin purchase screen registered below.
            addEventHandler( "button_mobacoin", delegate( ) {
               ChangeScreen( "mobacoin_kounyu" );
            } );

            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"          ); }, false );
            index++;
            setBottomIcon( index, "icon_exit" , delegate () { ChangeScreen( "world_area_select"    ); }, false );
            index++;
            setBottomIcon( index, "icon_gosei", delegate () { ChangeScreen( "gousei_select"        ); }, false );
            index++;
            // Slot 3, shop, is true on every shop screen.
            setBottomIcon( index, "icon_shop" , delegate () { ChangeScreen( "shop_gacha"           ); }, true );
            index++;
            setBottomIcon( index, "icon_smaho", delegate () { ChangeScreen( "sumaho_select"        ); }, false );
            index++;

            setScreenTitle( /*ここにタイトル*/"shop_gacha" );

            /// /end =!=!=!
         };

         {
            var state_name = "shop_gacha";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            // State kept because three branch keys follow.
            var state      = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______" ] = "_____";
             // Three shop branches: gacha goes to the gacha effect screen, item goes to the
             // purchase result, and sellsel goes to sell select.
             state.Options[ "gacha"     ] = "shop_gacha_ensyutu";
             // The item branch goes to shop_item_result, whose prev key returns to shop_gacha.
             state.Options[ "item"      ] = "shop_item_result";
             state.Options[ "sellsel"   ] = "sell_select";


            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenShop.
            addScreenBinder( state_name, typeof(ScreenShop) );
         }
      }

      /// script ----------------
      {
         // Gacha effect screen (ガチャ演出中, gacha effect playing) with the shop bar.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "ガチャ演出中" );

            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"          ); }, false );
            index++;
            setBottomIcon( index, "icon_exit" , delegate () { ChangeScreen( "world_area_select"    ); }, false );
            index++;
            setBottomIcon( index, "icon_gosei", delegate () { ChangeScreen( "gousei_select"        ); }, false );
            index++;
            setBottomIcon( index, "icon_shop" , delegate () { ChangeScreen( "shop_gacha"           ); }, true );
            index++;
            setBottomIcon( index, "icon_smaho", delegate () { ChangeScreen( "sumaho_select"        ); }, false );
            index++;

            setScreenTitle( /*ここにタイトル*/"shop_gacha_ensyutu" );

            /// /end =!=!=!
         };

         {
            var state_name = "shop_gacha_ensyutu";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            // State kept for next and prev.
            var state =  addScreen(  state_name, state_name, screen_func );
            state.Options[ "______" ] = "_____";
            // Gacha flow is shop_gacha, then shop_gacha_ensyutu, then shop_gacha_result, then back
            // to shop_gacha.
            state.Options[ "next" ] = "shop_gacha_result";
            state.Options[ "prev" ] = "shop_gacha";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenGachaEnsyutu.
            addScreenBinder( state_name, typeof(ScreenGachaEnsyutu) );
         }
      }

      /// script -------------------------
      {
         // Gacha result screen with the shop bar.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "ガチャ結果" );

            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"          ); }, false );
            index++;
            setBottomIcon( index, "icon_exit" , delegate () { ChangeScreen( "world_area_select"    ); }, false );
            index++;
            setBottomIcon( index, "icon_gosei", delegate () { ChangeScreen( "gousei_select"        ); }, false );
            index++;
            setBottomIcon( index, "icon_shop" , delegate () { ChangeScreen( "shop_gacha"           ); }, true );
            index++;
            setBottomIcon( index, "icon_smaho", delegate () { ChangeScreen( "sumaho_select"        ); }, false );
            index++;

            setScreenTitle( /*ここにタイトル*/"shop_gacha_result" );

            /// /end =!=!=!
         };

         {
            var state_name = "shop_gacha_result";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            var state  = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______" ] = "_____";
            // next returns to shop_gacha, closing the gacha loop.
            state.Options[ "next" ] = "shop_gacha";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenGachaResult.
            addScreenBinder( state_name, typeof(ScreenGachaResult) );
         }
      }

      /// script ----------------------
      {
         // Item purchase result (アイテム購入, item purchase) with the shop bar.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "アイテム購入" );

            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"          ); }, false );
            index++;
            setBottomIcon( index, "icon_exit" , delegate () { ChangeScreen( "world_area_select"    ); }, false );
            index++;
            setBottomIcon( index, "icon_gosei", delegate () { ChangeScreen( "gousei_select"        ); }, false );
            index++;
            setBottomIcon( index, "icon_shop" , delegate () { ChangeScreen( "shop_gacha"           ); }, true );
            index++;
            setBottomIcon( index, "icon_smaho", delegate () { ChangeScreen( "sumaho_select"        ); }, false );
            index++;

            setScreenTitle( /*ここにタイトル*/"shop_item_result" );

            /// /end =!=!=!
         };


         {
            var state_name = "shop_item_result";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            var state  = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______" ] = "_____";
            // Only prev is set. It leads back to shop_gacha.
            state.Options[ "prev" ] = "shop_gacha";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenShopItemResult.
            addScreenBinder( state_name, typeof(ScreenShopItemResult) );
         }
      }

      /// script ------------------
      {
         // Coin purchase screen reached from shop_gacha's coin button. buyRankerCoin is called
         // before the bar is built.
         Action screen_func = delegate() {
            // Called on entry, before the bottom bar is built.
            buyRankerCoin( "$$" );

            /// /begin =!=!=!
            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"          ); }, false );
            index++;
            // Both icons pass false, so no tab is flagged on this screen.
            setBottomIcon( index, "icon_return" , delegate () { ChangeScreen( "shop_gacha"   ); }, false );
            index++;

            setScreenTitle( /*ここにタイトル*/"mobacoin_kounyu" );

            /// /end =!=!=!
         };

         if (hasScreen( "mobacoin_kounyu" ))
            throw new Exception( "duplicate name 'mobacoin_kounyu'" );

         // Registered with no binder. The purchase is started by the delegate.
         addScreen(  "mobacoin_kounyu", "mobacoin_kounyu", screen_func  ).Options[ "______" ] = "_____";

         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "mobacoin_kounyu";
      }

      /// script ------
      {
         // tokusyo_hyoji calls tokushoho with its argument first, then builds a two-slot bar.
         Action screen_func = delegate() {
            tokushoho( "$$" );

            /// /begin =!=!=!
            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"          ); }, false );
            index++;
            // The return target is passed to ChangeScreen exactly as written.
            setBottomIcon( index, "icon_return" , delegate () { ChangeScreen( "$$"   ); }, true );    index++;

            setScreenTitle( /*ここにタイトル*/"tokusyo_hyoji" );

            /// /end =!=!=!
         };

         if (hasScreen( "tokusyo_hyoji" ))
            throw new Exception( "duplicate name 'tokusyo_hyoji'" );

         // Registered with no binder.
         addScreen(  "tokusyo_hyoji", "tokusyo_hyoji", screen_func ).Options[ "______" ] = "_____";

         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "tokusyo_hyoji";
      }

      /// script -------------------------
      {
         // The menu screen (メニュー), registered below under two names.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "メニュー項目をタップしてください。" );

            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"          ); }, false );
            index++;
            setBottomIcon( index, "icon_exit" , delegate () { ChangeScreen( "world_area_select"    ); }, false );
            index++;
            setBottomIcon( index, "icon_gosei", delegate () { ChangeScreen( "gousei_select"        ); }, false );
            index++;
            setBottomIcon( index, "icon_shop" , delegate () { ChangeScreen( "shop_gacha"           ); }, false );
            index++;
            // Slot 4, smaho, is true on the menu screens.
            setBottomIcon( index, "icon_smaho", delegate () { ChangeScreen( "sumaho_select"        ); }, true );
            index++;

            setScreenTitle( /*ここにタイトル*/"メニュー" );

            /// /end =!=!=!
         };

         if (hasScreen( "sumaho_select" ))
            throw new Exception( "duplicate name 'sumaho_select'" );

         // The menu is registered under two names with the same title and delegate. Only
         // "sumaho_select" passes the duplicate check.
         addScreen(  "sumaho_select", "メニュー", screen_func ).Options[ "______" ] = "_____";
         // The Japanese alias メニュー uses the same delegate and title as sumaho_select.
         addScreen(  "メニュー",    "メニュー", screen_func ).Options[ "______" ] = "_____";

         // The fallback uses the underscore name, not the alias.
         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "sumaho_select";

         {
            // Binder for the primary name.
            var state_name = "sumaho_select";
            // Each alias needs its own binder. Otherwise entering by the other name would have no
            // controller.
            addScreenBinder( state_name, typeof(ScreenSumahoSelect) );
         }

         {
            var state_name = "メニュー";
            addScreenBinder( state_name, typeof(ScreenSumahoSelect) );
         }
      }

      /// script --------------
      {
         // item_use. The hint asks the player to pick an item to use. The return slot goes to
         // sumaho_select.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "使用するアイテムを選択してください" );

            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"          ); }, false );
            index++;
            // The return slot is true and leads back to the menu.
            setBottomIcon( index, "icon_return" , delegate () { ChangeScreen( "sumaho_select" ); }, true ); index++;

            setScreenTitle( /*ここにタイトル*/"item_use" );

            /// /end =!=!=!
         };

         {
            var state_name = "item_use";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            // State kept for the next key.
            var state      = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______" ] = "_____";
            // next points back at item_use itself, so the screen re-enters after use.
            state.Options[ "next" ] = "item_use";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenItemUse.
            addScreenBinder( state_name, typeof(ScreenItemUse) );
         }
      }

      /// script --------------------------
      {
         // ste_furi. The hint says bonus points can be spent on stats.
         Action screen_func = delegate() {
            setYellowTapeText( "ボーナスを使ってステータスアップできます。" );

            // Here the second argument of loadResource is a screen name, sumaho_select.
            loadResource( "UI/misc/BonusPoint", "sumaho_select" );

            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"          ); }, false );
            index++;
            // Both slots pass false on this screen.
            setBottomIcon( index, "icon_return" , delegate () { ChangeScreen( "\"$$@\""   ); }, false );    index++;

            setScreenTitle( /*ここにタイトル*/"ste_furi" );
         };

         {
            var state_name = "ste_furi";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            // Registered with no binder.
            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;
         }
      }

      /// script ----------
      {
         // ste_furi_error shows a one-button popup saying there are no status points. It has no
         // bottom bar.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            openPopupBoard( "UI/PopupBoardMain" );
            lastOpenedPopup().Title = "ステ振り";
            lastOpenedPopup().AddText( "ステータスポイントがありません。");
            lastOpenedPopup().SetButtonText( 0, "OK" );
            // Button 0 (OK) returns to sumaho_select.
            lastOpenedPopup().AddEventHandler( 0, delegate {
               ChangeScreen( "sumaho_select" );
            } );

            setScreenTitle( /*ここにタイトル*/"ste_furi_error" );

            /// /end =!=!=!
         };
         {
            var state_name = "ste_furi_error";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            // The state local is kept but only the shared option is written.
            var state = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______" ] = "_____";
            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;
         }
      }

      /// script ----------------
      {
         // kakin_kounyu calls buyRankerCoin with its own argument on entry, then builds a two-slot
         // bar back to the menu.
         Action screen_func = delegate() {
            buyRankerCoin( "$$@" );

            /// /begin =!=!=!
            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"           ); }, false );
            index++;
            setBottomIcon( index, "icon_return" , delegate () { ChangeScreen( "sumaho_select"   ); }, false );
            index++;

            setScreenTitle( /*ここにタイトル*/"kakin_kounyu" );

            /// /end =!=!=!
         };

         {
            var state_name = "kakin_kounyu";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            // Registered with no binder.
            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = "kakin_kounyu";
         }
      }

      /// script -----------------------------
      {
         // oshirase_rireki opens the top web address in the common panel's web view.
         Action screen_func = delegate() {
            CommonPanelUI ui = SystemProgram.GetCommonPanelUI();
            // Opens the web view on the common panel and then immediately requests the menu
            // screen. The bar and title below are still set afterwards within the same delegate.
            ui.openWebView( Url.TOP_URI );

            // The ChangeScreen request is made before the bottom icons are set. Moving it changes
            // what has already been set up at the moment of the request.
            ChangeScreen( "sumaho_select" );

            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"           ); }, false );
            index++;
            setBottomIcon( index, "icon_exit" , delegate () { ChangeScreen( "world_area_select"     ); }, false );
            index++;
            setBottomIcon( index, "icon_gosei", delegate () { ChangeScreen( "gousei_select"         ); }, false );
            index++;
            setBottomIcon( index, "icon_shop" , delegate () { ChangeScreen( "shop_gacha"            ); }, false );
            index++;
            setBottomIcon( index, "icon_smaho", delegate () { ChangeScreen( "sumaho_select"         ); }, true );
            index++;

            setScreenTitle( /*ここにタイトル*/"oshirase_rireki" );

            /// /end =!=!=!
         };

         {
            // Registered with no binder.
            var state_name = "oshirase_rireki";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = "oshirase_rireki";
         }
      }

      /// script ----------
      {
         Action screen_func = delegate() {
            // The help screen follows the same order as the notices screen: web view, then
            // ChangeScreen, then the bar.
            CommonPanelUI ui = SystemProgram.GetCommonPanelUI();
            // Same pattern as the notices screen, using the help address.
            ui.openWebView( Url.HELP_URI );

            // The menu screen is requested right after the web view opens, as on the notices
            // screen.
            ChangeScreen( "sumaho_select" );
            
            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"          ); }, false );
            index++;
            setBottomIcon( index, "icon_exit" , delegate () { ChangeScreen( "world_area_select"    ); }, false );
            index++;
            setBottomIcon( index, "icon_gosei", delegate () { ChangeScreen( "gousei_select"        ); }, false );
            index++;
            setBottomIcon( index, "icon_shop" , delegate () { ChangeScreen( "shop_gacha"           ); }, false );
            index++;
            setBottomIcon( index, "icon_smaho", delegate () { ChangeScreen( "sumaho_select"        ); }, true );
            index++;

            setScreenTitle( /*ここにタイトル*/"help" );

            /// /end =!=!=!
         };

         {
            // Registered with no binder.
            var state_name = "help";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = "help";
         }
      }

      /// script ------------
      {
         // toiawase calls toiawase with its argument on entry.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            toiawase( "$$" );

            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"          ); }, false );
            index++;
            // The return target is passed to ChangeScreen exactly as written.
            setBottomIcon( index, "icon_return" , delegate () { ChangeScreen( "$$"   ); }, true );    index++;

            setScreenTitle( /*ここにタイトル*/"toiawase" );

            /// /end =!=!=!
         };

         {
            var state_name = "toiawase";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            // Registered with no binder.
            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = "toiawase";
         }
      }

      /// script --------
      {
         // log_out has only the main bar, with smaho true. The ScreenLogout binder supplies the
         // rest.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            int index = 0;
            setBottomIcon( index, "icon_home" , delegate () { ChangeScreen( "my_room"          ); }, false );
            index++;
            setBottomIcon( index, "icon_exit" , delegate () { ChangeScreen( "world_area_select"    ); }, false );
            index++;
            setBottomIcon( index, "icon_gosei", delegate () { ChangeScreen( "gousei_select"        ); }, false );
            index++;
            setBottomIcon( index, "icon_shop" , delegate () { ChangeScreen( "shop_gacha"           ); }, false );
            index++;
            setBottomIcon( index, "icon_smaho", delegate () { ChangeScreen( "sumaho_select"        ); }, true );
            index++;

            setScreenTitle( /*ここにタイトル*/"log_out" );

            /// /end =!=!=!
         };

         {
            var state_name = "log_out";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenLogout.
            addScreenBinder( state_name, typeof(ScreenLogout) );
         }
      }

      /// script ------------------------
      {
         // This screen has a single back entry, 戻る (back), to sumaho_select and no bar.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "戻る",   "sumaho_select",   false );

            setScreenTitle( /*ここにタイトル*/"mobage_mypage" );

            /// /end =!=!=!
         };

         if (hasScreen( "mobage_mypage" ))
            throw new Exception( "duplicate name 'mobage_mypage'" );

         // Registered with no binder.
         addScreen(  "mobage_mypage", "mobage_mypage", screen_func ).Options[ "______" ] = "_____";

         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "mobage_mypage";
      }

      /// script --------
      {
         // nakama, the companion list/search screen, with a two-slot bar.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "仲間リスト/仲間検索" );

            int index = 0;
            setBottomIcon( index, "icon_home", delegate() { ChangeScreen( "my_room" ); }, false );
            index++;
            // The return slot is the one marked true.
            setBottomIcon( index, "icon_return", delegate() { ChangeScreen( "\"$$@\"" ); }, true );
            index++;

            // reqMyRoomModeKeep is requested on entry. Screens opened from your own profile use
            // it, while the friend-facing screens call reqMyRoomModeFriend instead.
            reqMyRoomModeKeep();

            setScreenTitle( /*ここにタイトル*/"nakama" );

            /// /end =!=!=!
         };

         {
            var state_name = "nakama";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            // State kept for the icon_touched key.
            var state      = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______"        ] = "_____";
            // Touching a friend icon leads to your_room, another player's room.
            state.Options[ "icon_touched" ] = "your_room";


            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenNakama.
            addScreenBinder( state_name, typeof(ScreenNakama) );
         }
      }

      /// script ---------------------
      {
         // Friend-list screen. Three entries go back to this same screen, and 招待する (invite) goes
         // to syoutai_list.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "仲間に誘う", "mobatomo_list", false );
            addMenuToMainWindow( "挨拶",      "mobatomo_list", false );
            addMenuToMainWindow( "プロフィール", "mobatomo_list", false );
            // The only entry that leaves this screen.
            addMenuToMainWindow( "招待する",   "syoutai_list", false );
            int index = 0;
            // Slot 0 is still home/my_room, as on the main bar.
            setBottomIcon(  index, "icon_home"  , delegate () { ChangeScreen( "my_room"          ); }, false );   index++;
            // This bar uses friend-list icons instead of the main five. Slots 0 to 4 are home,
            // friend, apply, request and search.
            setBottomIcon(  index, "icon_friend", delegate () { ChangeScreen( "nakama_list"       ); }, false );   index++;
            // The apply, request and search slots each target a list screen by name.
            setBottomIcon(  index, "icon_apply" , delegate () { ChangeScreen( "shinseichu_list"   ); }, false );   index++;
            setBottomIcon(  index, "icon_request", delegate () { ChangeScreen( "misyonin_list"     ); }, false );   index++;
            setBottomIcon(  index, "icon_saerch", delegate () { ChangeScreen( "sagasu_list"       ); }, false );   index++;

            setScreenTitle( /*ここにタイトル*/"mobatomo_list" );

            /// /end =!=!=!
         };

         // Guard for the friend-list name.
         if (hasScreen( "mobatomo_list" ))
            throw new Exception( "duplicate name 'mobatomo_list'" );

         // Registered with no binder.
         addScreen(  "mobatomo_list", "mobatomo_list", screen_func ).Options[ "______" ] = "_____";

         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "mobatomo_list";
      }

      /// script -------
      {
         // syoutai_list has a single back entry to the friend list.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "戻る",  "mobatomo_list",   false );

            setScreenTitle( /*ここにタイトル*/"syoutai_list" );

            /// /end =!=!=!
         };

         if (hasScreen( "syoutai_list" ))
            throw new Exception( "duplicate name 'syoutai_list'" );

         // Registered with no binder.
         addScreen(  "syoutai_list", "syoutai_list", screen_func ).Options[ "______" ] = "_____";

         if (string.IsNullOrEmpty( InitStateName))
            InitStateName = "syoutai_list";
      }

      /// script -------
      {
         // prof_select, your own profile. It loads My_Profile and maps each of its events to a
         // screen.
         Action screen_func = delegate() {
            // The event names handled below must exist in the My_Profile resource. Each maps one
            // profile button to a screen.
            loadResource( "UI/prof/My_Profile", null );

           // Each handler takes no arguments and only changes screen, so adding a profile button
           // means adding one line here.
           addEventHandler( "event_honor"       ,delegate() {ChangeScreen( "title_select"     ); } );
           addEventHandler( "event_status_gots" ,delegate() {ChangeScreen( "rireki_aisatsu"   ); } );
           addEventHandler( "event_friend"      ,delegate() {ChangeScreen( "nakama"           ); } );
           addEventHandler( "event_item"        ,delegate() {ChangeScreen( "syojihin"         ); } );
           addEventHandler( "event_present"     ,delegate() {ChangeScreen( "present_kanryo"   ); } );
           addEventHandler( "event_collection"  ,delegate() {ChangeScreen( "prof_collection_select"    ); } );
           addEventHandler( "event_select_wish" ,delegate() {ChangeScreen( "select_wish"      ); } );
           addEventHandler( "event_hissatsu"    ,delegate() {ChangeScreen( "equip_hissatsu"   ); } );
           addEventHandler( "event_trade"       ,delegate() {ChangeScreen( "trade_my_profile" ); } );
           // pvp_history and ranking are both reachable only through these profile events in this
           // table.
           addEventHandler( "event_history" ,delegate() {ChangeScreen( "pvp_history" ); } );
           addEventHandler( "event_rank" ,delegate() {ChangeScreen( "ranking" ); } );

            // Two-slot bar after the handlers.
            int index = 0;
            setBottomIcon(  index, "icon_home"  ,delegate () { ChangeScreen( "my_room"  ); }, false ); index++;
            setBottomIcon(  index, "icon_return",delegate () { ChangeScreen( "\"$$@\""      ); }, true  ); index++;

            setScreenTitle( /*ここにタイトル*/"prof_select" );
         };

         {
            var state_name = "prof_select";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            // Registered, then bound to ScreenMyProfile below.
            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";

            if( string.IsNullOrEmpty(InitStateName) )InitStateName = state_name;

            // Binds ScreenMyProfile.
            addScreenBinder( state_name, typeof(ScreenMyProfile) );
         }
      }

      /// script -----
      {
         // pvp_history, the PvP history screen, with a two-slot bar.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "PvP履歴です" );

            int index = 0;
            setBottomIcon(  index, "icon_home"  ,delegate () { ChangeScreen( "my_room"          ); }, false ); index++;
            setBottomIcon(  index, "icon_return",delegate () { ChangeScreen( "\"$$@\"" ); }, true );       index++;

            setScreenTitle( /*ここにタイトル*/"pvp_history" );

            /// /end =!=!=!
         };

         {
            var state_name = "pvp_history";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";
            
            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenPvpHistory.
            addScreenBinder( state_name, typeof(ScreenPvpHistory) );
         }
      }

      /// script -------------------------
      {
         // prof_collection_select shows the collection series list and keeps the room mode.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "コレクションシリーズ一覧です。タッチするとコレクションの詳細を表示します。" );

            int index = 0;
            setBottomIcon(  index, "icon_home"  ,delegate () { ChangeScreen( "my_room"          ); }, false ); index++;
            setBottomIcon(  index, "icon_return",delegate () { ChangeScreen( "$$" ); }, true );  index++;

            reqMyRoomModeKeep();

            setScreenTitle( /*ここにタイトル*/"prof_collection_select" );

            /// /end =!=!=!
         };

         {
            var state_name = "prof_collection_select";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenProfCollectionSelect.
            addScreenBinder( state_name, typeof(ScreenProfCollectionSelect) );
         }
      }

      /// script -------------
      {
         // rireki_pvp has one back entry and the main bar with smaho true.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            addMenuToMainWindow( "戻る", "$$", false );

            int index = 0;
            setBottomIcon(  index, "icon_home"  ,delegate () { ChangeScreen( "my_room"          ); }, false ); index++;
            setBottomIcon(  index, "icon_exit"  ,delegate () { ChangeScreen( "world_area_select"    ); }, false ); index++;
            setBottomIcon(  index, "icon_gosei" ,delegate () { ChangeScreen( "gousei_select"        ); }, false ); index++;
            setBottomIcon(  index, "icon_shop"  ,delegate () { ChangeScreen( "shop_gacha"           ); }, false ); index++;
            setBottomIcon(  index, "icon_smaho" ,delegate () { ChangeScreen( "sumaho_select"        ); }, true  ); index++;

            setScreenTitle( /*ここにタイトル*/"rireki_pvp" );

            /// /end =!=!=!
         };

         {
            var state_name = "rireki_pvp";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            // Registered with no binder.
            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;
         }
      }

      /// script -------------
      {
         // rireki_aisatsu, the greeting history for your own profile. It keeps the room mode.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "たくさんゴッツしてポイントもらおう" );

            int index = 0;
            setBottomIcon(  index, "icon_home"  ,delegate () { ChangeScreen( "my_room" ); }, false ); index++;
            setBottomIcon(  index, "icon_return",delegate () { ChangeScreen( "$$"   ); }, true  ); index++;


            reqMyRoomModeKeep();

            setScreenTitle( /*ここにタイトル*/"rireki_aisatsu" );

            /// /end =!=!=!
         };

         {
            var state_name = "rireki_aisatsu";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            var state     = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______" ]     = "_____";
            // The next value is stored as written.
            state.Options[ "next" ] = "$$";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenRirekiAisatsu.
            addScreenBinder( state_name, typeof(ScreenRirekiAisatsu) );
         }
      }

      /// script ---
      {
         // rireki_tanin_aisatsu is the other-player counterpart of rireki_aisatsu and uses the
         // same hint.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "たくさんゴッツしてポイントもらおう" );

            int index = 0;
            setBottomIcon(  index, "icon_home"  , delegate () { ChangeScreen( "my_room"       ); }, false ); index++;
            setBottomIcon(  index, "icon_return", delegate () { ChangeScreen( "$$"            ); }, true  ); index++;

            reqMyRoomModeKeep();

            setScreenTitle( /*ここにタイトル*/"rireki_tanin_aisatsu" );

            /// /end =!=!=!
         };

         {
            var state_name = "rireki_tanin_aisatsu";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            var state      = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______" ]     = "_____";
            state.Options[ "next" ] = "$$";

            if (string.IsNullOrEmpty( InitStateName ))  InitStateName = state_name;

            // Binds ScreenRirekiTaninAisatsu.
            addScreenBinder( state_name, typeof(ScreenRirekiTaninAisatsu) );
         }
      }

      /// script ---------
      {
         // present_kanryo asks the player to receive a present.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "プレゼントを受け取ってください" );

            int index = 0;
            setBottomIcon(  index, "icon_home"  , delegate () { ChangeScreen( "my_room"    ); }, false ); index++;
            setBottomIcon(  index, "icon_return", delegate () { ChangeScreen( "\"$$@\""       ); }, true  ); index++;

            setScreenTitle( /*ここにタイトル*/"present_kanryo" );

            /// /end =!=!=!
         };

         {
            var state_name = "present_kanryo";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenPresentKanryo.
            addScreenBinder( state_name, typeof(ScreenPresentKanryo) );
         }
      }

      /// script ---------------
      {
         // your_room, another player's room. It is the icon_touched target of nakama and
         // other_nakama_list.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "他人のマイルームです" );

            int index = 0;
            setBottomIcon(  index, "icon_home"  , delegate () { ChangeScreen( "my_room"    ); }, false ); index++;
            setBottomIcon(  index, "icon_return", delegate () { ChangeScreen( "\"$$@\""       ); }, true  ); index++;

            CommonPanelUI ui = SystemProgram.GetCommonPanelUI();
            // Like my_room, disables the panel background, since this screen also shows a room.
            ui.DisableBackground();

            // Switches the room mode to friend before the title is set. It pairs with the friend
            // profile and trade screens.
            reqMyRoomModeFriend();

            setScreenTitle( /*ここにタイトル*/"your_room" );

            /// /end =!=!=!
         };

         {
            var state_name = "your_room";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenYourRoom.
            addScreenBinder( state_name, typeof(ScreenYourRoom) );
         }
      }

      /// script -------------
      {
         // other_myroom_select loads Friend_Profile with "other" as the second argument and wires
         // the friend-side events.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            loadResource( "UI/prof/Friend_Profile", "other" );

           // Same event names as My_Profile, but several map to the other-player screens.
           addEventHandler( "event_honor"       ,delegate() {ChangeScreen( "title_select" ); } );
           addEventHandler( "event_status_gots" ,delegate() {ChangeScreen( "rireki_tanin_aisatsu"    ); } );
           addEventHandler( "event_friend"      ,delegate() {ChangeScreen( "other_nakama_list"        ); } );
           addEventHandler( "event_item"        ,delegate() {ChangeScreen( "syojihin"    ); } );
           addEventHandler( "event_present"     ,delegate() {ChangeScreen( "select_present" ); } );
           addEventHandler( "event_collection"  ,delegate() {ChangeScreen( "prof_collection_select"   ); } );
           // On another player's profile, the trade event creates a new trade instead of listing
           // your own.
           addEventHandler( "event_trade"       ,delegate() {ChangeScreen( "trade_create"    ); } );

            int index = 0;
            setBottomIcon( index, "icon_home"  ,delegate () { ChangeScreen( "my_room" ); }, false ); index++;
            setBottomIcon( index, "icon_return",delegate () { ChangeScreen( "\"$$@\""      ); }, true  ); index++;

            // Friend room mode is requested after the bar, matching your_room.
            reqMyRoomModeFriend();

            setScreenTitle( /*ここにタイトル*/"other_myroom_select" );

            /// /end =!=!=!
         };

         {
            var state_name = "other_myroom_select";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenYourProfile.
            addScreenBinder( state_name, typeof(ScreenYourProfile) );
         }
      }

      /// script -------------
      {
         // nakama_request has only a two-slot bar and friend mode.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            int index = 0;
            setBottomIcon( index, "icon_home"  ,delegate () { ChangeScreen( "my_room" ); }, false ); index++;
            setBottomIcon( index, "icon_return",delegate () { ChangeScreen( "\"$$@\""      ); }, true  ); index++;

            reqMyRoomModeFriend();

            setScreenTitle( /*ここにタイトル*/"nakama_request" );

            /// /end =!=!=!
         };

         {
            var state_name = "nakama_request";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenRequestLastSelectedFriend.
            addScreenBinder( state_name, typeof(ScreenRequestLastSelectedFriend) );
         }
      }

      /// script ------
      {
         // other_nakama_list keeps the room mode, unlike the friend screens around it.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            int index = 0;
            setBottomIcon(  index, "icon_home"  ,delegate () { ChangeScreen( "my_room"          ); }, false ); index++;
            setBottomIcon(  index, "icon_return",delegate () { ChangeScreen( "$$"               ); }, true  ); index++;

            reqMyRoomModeKeep();

            setScreenTitle( /*ここにタイトル*/"other_nakama_list" );

            /// /end =!=!=!
         };

         {
            var state_name = "other_nakama_list";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            var state      = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______"       ] = "_____";
            // Like nakama, touching a companion icon leads to your_room.
            state.Options[ "icon_touched" ] = "your_room";


            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenOtherNakamaList.
            addScreenBinder( state_name, typeof(ScreenOtherNakamaList) );
         }
      }

      /// script --------
      {
         // title_select asks the player to choose a title and keeps the room mode.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "称号を選択してください。" );

            int index = 0;
            setBottomIcon( index, "icon_home"  ,delegate () { ChangeScreen( "my_room"  ); }, false ); index++;
            setBottomIcon( index, "icon_return",delegate () { ChangeScreen( "$$"       ); }, true  ); index++;

            reqMyRoomModeKeep();

            setScreenTitle( /*ここにタイトル*/"title_select" );

            /// /end =!=!=!
         };

         {
            var state_name = "title_select";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            var state = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______" ] = "_____";
            state.Options[ "next" ] = "$$";


            if( string.IsNullOrEmpty(InitStateName) )InitStateName = state_name;

            // Binds ScreenTitleSelect.
            addScreenBinder( state_name, typeof(ScreenTitleSelect) );
         }
      }

      /// script --------
      {
         // evo_gousei asks the player to pick a pair of equipment for evolution combining. Its
         // return slot goes to sumaho_select.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "進化合成する装備品のペアを選択してください。" );

            int index = 0;
            setBottomIcon( index, "icon_home"  ,delegate () { ChangeScreen( "my_room"              ); }, false ); index++;
            setBottomIcon( index, "icon_return",delegate () { ChangeScreen( "sumaho_select"        ); }, true  ); index++;

            setScreenTitle( /*ここにタイトル*/"evo_gousei" );

            /// /end =!=!=!
         };

         {
            var state_name = "evo_gousei";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            var state      = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______" ] = "_____";
            // Evolution flow is evo_gousei, then evo_gousei_main, then evo_gousei_result, then
            // back to evo_gousei.
            state.Options[ "next" ] = "evo_gousei_main";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenEvoGousei.
            addScreenBinder( state_name, typeof(ScreenEvoGousei) );
         }
      }

      /// script --------------
      {
         // evo_gousei_main shows the in-progress hint. Its return slot goes to evo_gousei.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "進化合成中!" );

            int index = 0;
            setBottomIcon( index, "icon_home"  ,delegate () { ChangeScreen( "my_room"      ); }, false ); index++;
            setBottomIcon( index, "icon_return",delegate () { ChangeScreen( "evo_gousei"   ); }, true  ); index++;

            setScreenTitle( /*ここにタイトル*/"evo_gousei_main" );

            /// /end =!=!=!
         };

         {
            var state_name = "evo_gousei_main";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            var state      = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______" ] = "_____";
            state.Options[ "next" ] = "evo_gousei_result";
            // prev returns to evo_gousei, the same screen as the return icon.
            state.Options[ "prev" ] = "evo_gousei";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenEvoGouseiMain.
            addScreenBinder( state_name, typeof(ScreenEvoGouseiMain) );
         }
      }

      /// script ------------------
      {
         // evo_gousei_result shows the completion hint.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "進化合成が完了しました。" );

            int index = 0;
            setBottomIcon( index, "icon_home"  , delegate () { ChangeScreen( "my_room"           ); }, false ); index++;
            setBottomIcon( index, "icon_return", delegate () { ChangeScreen( "evo_gousei"        ); }, true  ); index++;

            setScreenTitle( /*ここにタイトル*/"evo_gousei_result" );

            /// /end =!=!=!
         };

         {
            var state_name = "evo_gousei_result";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            var state      = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______" ] = "_____";
            // next loops back to evo_gousei.
            state.Options[ "next" ] = "evo_gousei";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenEvoGouseiResult.
            addScreenBinder( state_name, typeof(ScreenEvoGouseiResult) );
         }
      }

      /// script -----
      {
         // syojihin lists everything the player owns and keeps the room mode.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "全所持品一覧です" );

            int index = 0;
            setBottomIcon(  index, "icon_home"  ,delegate () { ChangeScreen( "my_room"  ); }, false ); index++;
            setBottomIcon(  index, "icon_return",delegate () { ChangeScreen( "$$"      ); }, true  ); index++;

            reqMyRoomModeKeep();

            setScreenTitle( /*ここにタイトル*/"syojihin" );

            /// /end =!=!=!
         };

         {
            var state_name = "syojihin";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenSyojihin.
            addScreenBinder( state_name, typeof(ScreenSyojihin) );
         }
      }

      /// script ---------------
      {
         // select_present asks the player to pick something to give and keeps the room mode.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "プレゼントするものを選択してください" );

            int index = 0;
            setBottomIcon(  index, "icon_home"  ,delegate () { ChangeScreen( "my_room"          ); }, false ); index++;
            setBottomIcon(  index, "icon_return",delegate () { ChangeScreen( "$$"               ); }, true  ); index++;

            reqMyRoomModeKeep();

            setScreenTitle( /*ここにタイトル*/"select_present" );

            /// /end =!=!=!
         };

         {
            var state_name = "select_present";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenSelectPresent.
            addScreenBinder( state_name, typeof(ScreenSelectPresent) );
         }
      }

      /// script --------------
      {
         // select_wish asks the player to choose a wish.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "ウィッシュの選択をしてください" );

            int index = 0;
            setBottomIcon(  index, "icon_home"  ,delegate () { ChangeScreen( "my_room"          ); }, false ); index++;
            setBottomIcon(  index, "icon_return",delegate () { ChangeScreen( "\"$$@\""     ); }, true  ); index++;

            setScreenTitle( /*ここにタイトル*/"select_wish" );

            /// /end =!=!=!
         };

         {
            var state_name = "select_wish";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            var state      = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______" ] = "_____";
            state.Options[ "next" ] = "$$@";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenSelectWish.
            addScreenBinder( state_name, typeof(ScreenSelectWish) );
         }
      }

      /// script -----------
      {
         // equip_hissatsu asks the player to choose a special move. The return slot goes to
         // prof_select.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "装備する必殺技を選択してください" );

            int index = 0;
            setBottomIcon(  index, "icon_home"  ,delegate () { ChangeScreen( "my_room"              ); }, false ); index++;
            setBottomIcon(  index, "icon_return",delegate () { ChangeScreen( "prof_select"         ); }, true  ); index++;

            setScreenTitle( /*ここにタイトル*/"equip_hissatsu" );

            /// /end =!=!=!
         };

         {
            var state_name = "equip_hissatsu";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            var state      = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______" ] = "_____";
            // After equipping, next returns to the profile, which is also where the return icon
            // goes.
            state.Options[ "next"   ] = "prof_select";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenEquipHissatsu.
            addScreenBinder( state_name, typeof(ScreenEquipHissatsu) );
         }
      }

      /// script -------------
      {
         // sell_select asks the player to pick equipment to sell. shop_gacha's sellsel key leads
         // here.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "売却したい装備品を選択してください" );

            int index = 0;
            setBottomIcon(  index, "icon_home"  ,delegate () { ChangeScreen( "my_room" ); }, false ); index++;
            setBottomIcon(  index, "icon_return",delegate () { ChangeScreen( "\"$$@\""     ); }, true  ); index++;

            setScreenTitle( /*ここにタイトル*/"sell_select" );

            /// /end =!=!=!
         };

         {
            var state_name = "sell_select";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            var state      = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______" ] = "_____";
            state.Options[ "next" ] = "$$@";


            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenSellSelect.
            addScreenBinder( state_name, typeof(ScreenSellSelect) );
         }
      }

      /// script ----
      {
         // trade_my_profile lists trades under negotiation for approval or withdrawal.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "交渉中のトレードの一覧です。選択して承認や取り下げをしてください。" );
            
            int index = 0;
            setBottomIcon(  index, "icon_home"  ,delegate () { ChangeScreen( "my_room"     ); }, false ); index++;
            setBottomIcon(  index, "icon_return",delegate () { ChangeScreen( "\"$$@\""         ); }, true  ); index++;

            setScreenTitle( /*ここにタイトル*/"trade_my_profile" );

            /// /end =!=!=!
         };

         {
            var state_name = "trade_my_profile";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            var state      = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______" ] = "_____";
            // "look" opens the confirm screen for the selected trade.
            state.Options[ "look" ] = "trade_kakunin";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenTradeMyProfile.
            addScreenBinder( state_name, typeof(ScreenTradeMyProfile) );
         }
      }

      /// script ------
      {
         // trade_kakunin asks the player to review a trade and refuse or approve it.
         Action screen_func = delegate() {

            /// /begin =!=!=!

            setYellowTapeText( "トレードの内容を確認して、「拒否」と「承認」を選択してください。" );
            
            int index = 0;
            setBottomIcon(  index, "icon_home"  ,delegate () { ChangeScreen( "my_room"       ); }, false ); index++;
            setBottomIcon(  index, "icon_return",delegate () { ChangeScreen( "\"$$@\""           ); }, true  ); index++;

            setScreenTitle( /*ここにタイトル*/"trade_kakunin" );

            /// /end =!=!=!
         };
         {
            var state_name = "trade_kakunin";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenTradeKakunin.
            addScreenBinder( state_name, typeof(ScreenTradeKakunin) );
         }
      }

      /// script -----------------
      {
         // trade_create asks for items to trade and requests friend room mode.
         Action screen_func = delegate() {

            /// /begin =!=!=!

            setYellowTapeText( "トレードするアイテムを選択してください" );

            int index = 0;
            setBottomIcon(  index, "icon_home"  ,delegate () { ChangeScreen( "my_room" ); }, false ); index++;
            setBottomIcon(  index, "icon_return",delegate () { ChangeScreen( "\"$$@\""     ); }, true  ); index++;

            reqMyRoomModeFriend();

            setScreenTitle( /*ここにタイトル*/"trade_create" );

            /// /end =!=!=!
         };
         {
            var state_name = "trade_create";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            var state      = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______" ]   = "_____";
            // "add" goes to the item picker. trade_select_item is registered right after this
            // block.
            state.Options[ "add"  ] = "trade_select_item";
            // The next value is stored as written, including its quote characters.
            state.Options[ "next" ] = "\"$$@\"";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenTradeCreate.
            addScreenBinder( state_name, typeof(ScreenTradeCreate) );
         }
      }

      /// script --------
      {
         // trade_select_item repeats trade_create's hint and friend mode.
         Action screen_func = delegate() {
            /// /begin =!=!=!
            setYellowTapeText( "トレードするアイテムを選択してください" );
            int index = 0;
            setBottomIcon(  index, "icon_home"  ,delegate () { ChangeScreen( "my_room" ); }, false ); index++;
            setBottomIcon(  index, "icon_return",delegate () { ChangeScreen( "\"$$@\""     ); }, true  ); index++;

            reqMyRoomModeFriend();

            setScreenTitle( /*ここにタイトル*/"trade_select_item" );

            /// /end =!=!=!
         };

         {
            var state_name = "trade_select_item";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            var state      = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______" ] = "_____";
            state.Options[ "next" ] = "$$@";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenTradeSelectItem.
            addScreenBinder( state_name, typeof(ScreenTradeSelectItem) );
         }
      }

      /// script ----------
      {
         // equip_top asks which body slot to equip.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "装備する部位を選択してください" );

            int index = 0;
            setBottomIcon(  index, "icon_home"  ,delegate () { ChangeScreen( "my_room"    ); }, false ); index++;
            setBottomIcon(  index, "icon_return",delegate () { ChangeScreen( "\"$$@\""        ); }, true  ); index++;

            setScreenTitle( /*ここにタイトル*/"equip_top" );

            /// /end =!=!=!
         };

         {
            var state_name = "equip_top";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            var state      = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______" ] = "_____";
            // Equipment flow is equip_top, then equip_detail, then equip_detail_select_item
            // through the "sel" key.
            state.Options[ "next" ] = "equip_detail";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenEquipTop.
            addScreenBinder( state_name, typeof(ScreenEquipTop) );
         }
      }

      /// script -----------
      {
         // equip_detail says the buttons change equipment.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "ボタンで装備の変更ができます" );

            int index = 0;
            setBottomIcon(  index, "icon_home"  ,delegate () { ChangeScreen( "my_room"  ); }, false ); index++;
            setBottomIcon(  index, "icon_return",delegate () { ChangeScreen( "\"$$@\""      ); }, true  ); index++;

            setScreenTitle( /*ここにタイトル*/"equip_detail" );

            /// /end =!=!=!
         };
         {
            var state_name = "equip_detail";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            var state      = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______" ] = "_____";
            // sel leads to equip_detail_select_item.
            state.Options[ "sel"  ] = "equip_detail_select_item";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenEquipDetail.
            addScreenBinder( state_name, typeof(ScreenEquipDetail) );
         }
      }

      /// script ----------------
      {
         // equip_detail_select_item asks what to equip.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "装備するものを選択してください" );

            int index = 0;
            setBottomIcon(  index, "icon_home"  ,delegate () { ChangeScreen( "my_room"    ); }, false ); index++;
            setBottomIcon(  index, "icon_return",delegate () { ChangeScreen( "\"$$@\""        ); }, true  ); index++;

            setScreenTitle( /*ここにタイトル*/"equip_detail_select_item" );

            /// /end =!=!=!
         };

         {
            var state_name = "equip_detail_select_item";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            var state      = addScreen(  state_name, state_name, screen_func );
            // Only the shared option is set. This screen defines no next key.
            state.Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenEquipDetailSelectItem.
            addScreenBinder( state_name, typeof(ScreenEquipDetailSelectItem) );
         }
      }

      /// script ------
      {
         // ranking encourages PvP battles to reach the top of the ranking.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "PVP対戦をして上位ランキングを狙おう!" );

            int index = 0;
            setBottomIcon(  index, "icon_home"  ,delegate () { ChangeScreen( "my_room"  ); }, false ); index++;
            setBottomIcon(  index, "icon_return",delegate () { ChangeScreen( "\"$$@\""      ); }, true  ); index++;
            
            setScreenTitle( /*ここにタイトル*/"ranking" );

            /// /end =!=!=!
         };

         {
            var state_name = "ranking";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            var state = addScreen(  state_name, state_name, screen_func );
            state.Options[ "______" ] = "_____";
            // No next or prev keys. The binder is the only controller attached.
            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenRanking.
            addScreenBinder( state_name, typeof(ScreenRanking) );
         }
      }

      /// script -------
      {
         // wish uses the same hint as select_wish, but it is a separate screen with its own
         // binder.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "ウィッシュの選択をしてください" );

            int index = 0;
            setBottomIcon(  index, "icon_home"  ,delegate () { ChangeScreen( "my_room"  ); }, false ); index++;
            setBottomIcon(  index, "icon_return",delegate () { ChangeScreen( "\"$$@\""      ); }, true  ); index++;

            setScreenTitle( /*ここにタイトル*/"wish" );

            /// /end =!=!=!
         };

         {
            var state_name = "wish";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // Binds ScreenWish.
            addScreenBinder( state_name, typeof(ScreenWish) );
         }
      }

      /// script ------
      {
         // gameoption, the game settings screen, with a two-slot bar.
         Action screen_func = delegate() {
            /// /begin =!=!=!

            setYellowTapeText( "ゲームの設定をします" );

            int index = 0;
            setBottomIcon(  index, "icon_home"  ,delegate () { ChangeScreen( "my_room"  ); }, false ); index++;
            setBottomIcon(  index, "icon_return",delegate () { ChangeScreen( "\"$$@\""      ); }, true  ); index++;

            setScreenTitle( /*ここにタイトル*/"gameoption" );

            /// /end =!=!=!
         };

         {
            var state_name = "gameoption";
            if (hasScreen( state_name ))
               throw new Exception( "duplicate name '" + state_name + "'" );

            // Settings screen, with the ScreenOption controller bound below.
            addScreen(  state_name, state_name, screen_func ).Options[ "______" ] = "_____";

            if (string.IsNullOrEmpty( InitStateName))
               InitStateName = state_name;

            // ScreenOption is the controller type for the settings screen.
            addScreenBinder( state_name, typeof(ScreenOption) );
         }
      }
      /// /scripts =!=!=!
   }
}
