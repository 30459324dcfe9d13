/*
 * Switches a scraping form between a busy state and an idle state and also exposes a group of
 * static methods that each return a fixed string. FieldsToVariable always hides BtnContinue. When
 * Session.LastProcess equals the value from Module1.SERT, it locks the option controls, shows
 * progress, marks the Session as processing, starts both timers and then calls GetDetail.
 * TimerSaveSetting_Tick reverses those changes, stamps Session.LastUpdate and saves the session.
 * The two methods share state through the Session flags, the two timers and the button labels
 * taken from BaseConfig<CT>.Current. CreateBrowserAnCoreWebView2Obj passes the configured URL
 * filter list to Browser, and SetDetailWhenFinish and Progres_Step handle the waiting indicator
 * and the progress bar.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Sunny.UI;
using Obsalin.Shared;

namespace Obsalin
{
    public partial class FrmClassiaquiComBr : FrmWithCallBack
    {
        #region METHODS & FUNCTIONS

        /// <summary>
        /// Each parameterless static method in this run returns its own fixed 32-character
        /// lowercase hexadecimal literal. None of them reads fields or arguments, so every call
        /// gives the same result, and a caller can use them without a form instance.
        /// </summary>
        public static string b3eddfdbb49e13d7b09c43c6f164bed9()
		{
			return "c12c1595470a95bf3003b7a5966e0b87";
		}

		public static string b767d8bf4fefa1752611f212b3ce2eb6()
		{
			return "b137b33b4ca4fe9e5ab7ec0ba3bdfe70";
		}

		public static string b09dfa7b965c70cb92b3bba8aaf35eb9()
		{
			return "d0da8c0ea73878a22fcdfb26fd141d25";
		}

		public static string b36da78cd3ee83cc485a1c5c5af13c22()
		{
			return "b0ab0254bd58eb87eaee3172ba49fefb";
		}

		public static string acdee8e010451edd284079be364ca539()
		{
			return "b70bdaa9db65e7b4f40c7af06d1ee31c";
		}

		public static string f087131660b764af833750b11e29e197()
		{
			return "d555074163e95a5e85af6bc865d48c75";
		}

		public static string a870ff352be1257d4a5133ba26923b07()
		{
			return "b35e5ffa0fbbb7f149b3aafcc48b89d4";
		}

		public static string bf7a4402e6cc58b91b44aa8a61c57b8c()
		{
			return "ac54e873073f95a00f0a068c1704d937";
		}

		public static string b47262ccabdbb442785dbf71e5c6c4e2()
		{
			return "bd64757fff5a4aca6eb254a3e2b60eb8";
		}

		public static string bd0bbd8bd6a75de8bf7ee40ab33186e7()
		{
			return "bc0ce0b0df4ab1494c8d71c41abeb348";
		}

		public static string b32830d0a206b0dd27ebca3c75a73b3a()
		{
			return "f4c7a9d25f6618609bf53ae2cd2382b6";
		}

		public static string b94bdedec6e3de7a8831aa27d9ebe2b0()
		{
			return "b36ecc4a178b3b00a974ecaa1947d130";
		}

		public static string d69903b377faf6e494b117240e257e55()
		{
			return "b6eb46c9fc5193ba4409adb90291410e";
		}

		public static string bc36fa32c9d93a002c3e1bce038aa709()
		{
			return "b755bfa11545e790c84168cb4026ab06";
		}

		public static string d06363fd87e9f7dcb8594e0460abeede()
		{
			return "ba6f23a3e93f00b3b8291a072bbbcb3c";
		}

		public static string f6aefbdbee4b4806aba6914c61ee63df()
		{
			return "b9efbd41f5cc30a3bba1db465072df0e";
		}

		public static string f924a94fc42a0371cadfc8360e064b14()
		{
			return "e3279afa23b7e9c5b39734e83b81007a";
		}

		public static string f1a3fb2d6b5976af47a5113ce2e03fdb()
		{
			return "b51c3bcccf2b6767cb8ddca15b167b13";
		}

		public static string bad6ebaf27bfc7a544993fbbcbdf3773()
		{
			return "bd859424afd0a40be8c8b26f4c9a952a";
		}

		public static string bf0ab441abc0ab49bb496b104b012155()
		{
			return "bc04152b72aad65b9f44559faf51496f";
		}

		public static string be3ec7eba9fb007b4838fc0ee793a809()
		{
			return "b323346116b630d042abd73bdae31689";
		}

		public static string b69469b40601571b433f3ba6bfb61885()
		{
			return "bbada724cb3e2abd9bc043b70ba93392";
		}

		public static string cf7991a0baa1599acc96e24f2ce4a409()
		{
			return "b4f29d18c8adbb86e60679f0d9863bd4";
		}

		public static string bd554b757d75a3aa47ba65b74eb4b6d9()
		{
			return "b48ec279411f7dbbb68393c61a9724d9";
		}

		public static string f0f6d55598503ebd867c1cc7efe47e5d()
		{
			return "f9f6043ae1df7b1ad1c95362ddb1af83";
		}

		public static string bc86c3b219ba6cb9b7246dd1c8f55897()
		{
			return "b25ad583ac6c588f1edcddf9e81ef144";
		}

		public static string b737da45a645349badaf226ca34ab6ec()
		{
			return "b599b04ebae79756e2ad3ab348345f70";
		}

		public static string b8ed24c1a960015dd26a1f22a3beed50()
		{
			return "bfc6e97b55da94b897b497d88e48cafb";
		}

		public static string b41b2e5b77f5b7e741e22c301fb0bcce()
		{
			return "b34023d83032edb4757cef12217b7be0";
		}

		public static string b8e4d21bfe7bd6398a84aff9bc98bb85()
		{
			return "b7bf9b2413b5754c4fadf82954ada1b4";
		}

		public static string aac20b0324ea7d026cee432b2b8967e9()
		{
			return "c5f2cfaf3f3f4580d6adaa98771fef58";
		}

		public static string c2ea780e9116ddf1ab41c8cefa0508e7()
		{
			return "bd14c15572744d47d556b885b5bf3e56";
		}

		public static string bd59e94472fc40ceef74ae471d83b539()
		{
			return "d0745273754cee1e15d6abb794ef9c21";
		}

		public static string a6d812c2141856d8bb20dfb55cc89a80()
		{
			return "bf00950ebbdf6b4b6a3abba68d6c1ba0";
		}

		public static string f898cac618fddf222cae3caaebb2da06()
		{
			return "f9068217d26ca2354ab8228c5b7f1364";
		}

		public static string be01b20e1fbffbbf0e95fc36a8921218()
		{
			return "b56be107e02f16a1557fe6b820c07fff";
		}

		public static string bc93b12dd3dbf29070e6ebe7d9a36cac()
		{
			return "f24d2264b27e9087d69a0b95a446dacb";
		}

		public static string b1bb16ea2f7c812c9dc204403d3979fc()
		{
			return "b6ba9e56036b07f11f2bbbc117514cbf";
		}

		public static string a896f5c68bdfbc87081592f8f5741660()
		{
			return "e76204c20228bb16f5f49bfdc417fabc";
		}

		public static string ba1c244d304e90b35d80793e9c9c0b41()
		{
			return "befc233b404534a28d8d16de32cb12fb";
		}

		public static string bebbdd0469b194047b191ce26d5961bb()
		{
			return "bbfbe7052bb2467f671db23eb444624e";
		}

		public static string cba7418d8ce88d4c6d0ebc9b441b65af()
		{
			return "b747cc0c754d0dffb795bd160af6765f";
		}

		public static string bb3ba130c47fb4744b74bc5a8d9c7ebb()
		{
			return "b0c8f6b623de7057111fec0bb3bb8bb7";
		}

		public static string bb540ae347d73f73accb87fb716b09bf()
		{
			return "b4b44ba9b3fabcfd41808d6f43cfb269";
		}

		public static string bb3e38ee40ed8bb0525b1b4b13ba4045()
		{
			return "bf1e15fa4fbb09bd897c5c4cfbd51cc0";
		}

		public static string b29b08b39bce834bc8ebb015ee129bb0()
		{
			return "a1798709aaaa5d5247b825df6fa732e7";
		}

		public static string becb79836bdb63aee02eae27fe253513()
		{
			return "c5e81b0b01f8d1062ec550c528beff2d";
		}

		public static string d3886b94611507078a424b521eb0794d()
		{
			return "b459e8c4b434aacb7d8564f6b8cc5333";
		}

		public static string a1d863f027dba8ec983403831b9094d4()
		{
			return "b2cc785b6f5b6b68a00ccdbc04c8a3e0";
		}

		public static string bb458a869faba750323bd5fe77b92ff7()
		{
			return "f3165aa312a9014713ea6e762231a03a";
		}

		public static string b81bc382cd123f67ae3ef58b16b1f9e6()
		{
			return "b86e6f48fe28682208f93c0eac4c258d";
		}

		public static string be7208a73b7b6b03e86c6c75855bc6fb()
		{
			return "bcdb4e76a5361fafb6f728835ff1537c";
		}

		public static string b1460057760e7b1aa8db84b8b624719b()
		{
			return "b8b5e5eb48aa5ac4412f2d5ddb6b8159";
		}

		public static string b816ecb4e052446b6136a64ca47e03e6()
		{
			return "a535f39acfe53e790e3ecd869da768de";
		}

		public static string b3ad50f77db9d632f6e3b6864b40daf4()
		{
			return "bb9dcfe366042049a68caa19462a3522";
		}

		public static string a01c373003c4f9be1774a7455a8f269f()
		{
			return "b80e69850a09ba95bb30e8791b105a8d";
		}

		public static string dbec367df7ed3ba592f502528652ebd3()
		{
			return "b515e0f75a92287788b6d9803fbef472";
		}

		public static string bc98d68bf81b46f6b8d4895e4aa7c562()
		{
			return "bb5b2bee26f403d24f350a0fbed3c362";
		}

		public static string bbbcd72b5ebb09280072ba5b5cbb0ea5()
		{
			return "ce46ae278e6e2e00ccd83b472178779a";
		}

		public static string bb8a6af6d1bbc007b4cc28e411b26bbe()
		{
			return "e7fc1c51a1f4d6982c314b3c3e60dae2";
		}

		public static string e789642ac6966b9bdc13524e1ec464fb()
		{
			return "b0dabb0c18ccbbd6202d622223fb407d";
		}

		public static string abf9eeb4f904d1eb24ddf76fca1f9f84()
		{
			return "bdcc8b2f25cb252bcd583ba695aafe24";
		}

		public static string b08e48baba6fc33323792b6ab9e88eec()
		{
			return "c203b7a5bbfe60be86a0a78605ad1721";
		}

		public static string bccac4d35b9cd40438d6f18bac84f683()
		{
			return "bb13caa452d3bb7365ed6c5aaeb2457c";
		}

		public static string bc8dbf8d2edb2ba2b26a17edd25063bb()
		{
			return "bb8f1dbc6ad7f54622dd5e18d1a60bdc";
		}

		public static string a2e59d1eca775f8ce85c8c5f3ae53260()
		{
			return "b7a7266fc1bb9d9458de4f9e7d784eea";
		}

		public static string da2d3e087de4c5d17d624da3e4e601c2()
		{
			return "b224be20b20ba1fb1fd0adf8b4643e14";
		}

		public static string bf29c54bc22b3192d01d9fdb2fd4bfba()
		{
			return "c3869ec9532637127849e388c30ef44b";
		}

		public static string baac199a1e1996b02f3343f6b17b3cbf()
		{
			return "b171f5278b711210efefbfcbb1cb117a";
		}

		public static string b7c8e951bb46b3df7ac468c7f5bbcf38()
		{
			return "d1d53c94ce6af315dadf8639fef3bc46";
		}

		public static string d3dcd8b16ff11f998644dd3da2f36304()
		{
			return "e7d3051635e41955af4f75e745b3a511";
		}

		public static string b50e75bbe82aa0e0d60e61f975e21727()
		{
			return "b2ca884a680bba38e75a5b000b8c5fdb";
		}

		public static string bdbe863ddbba4edbb1fd4712b2e74ebe()
		{
			return "b04004b621aa0cc2b77ab9e71a7f7cb5";
		}

		public static string bf54b05f7233b1549b4b0b18c1b8ffc0()
		{
			return "bbd39c7b8578be2bb08b33ca2b35b3b6";
		}

		public static string bfb2c40eebdbbbc3e2da0ad83edfffb2()
		{
			return "d0d1b3721f62133f8e8b6eb710e58ad1";
		}

		public static string bb615b938b673ba563ade53ffe6dd737()
		{
			return "b81f50e2ebb373099506cbd7572e2c30";
		}

		public static string b23047ae3f8d11d8b1baebbf3d1bc002()
		{
			return "b6797deced668a65671abee2a84f82bb";
		}

		public static string b6de23691dfcfe774c8f47c4929302dc()
		{
			return "d7233c26acb40e87b034f5ec330aab22";
		}

		public static string b73acbc521bedb232462f0ca4d15b148()
		{
			return "b2c5456c326b90ab4b209eb23eff098c";
		}

		public static string bccbb20e96a5439fb144496bcabba54b()
		{
			return "bb156e28d38e80191e14b4d6525c844b";
		}

		public static string dd969e893e201b9ef70ded634fd48c8c()
		{
			return "b5ac110d805378fae8c65b66524b2b53";
		}

		public static string b1b1893bf58b0abc805fdffbc838b599()
		{
			return "d6c875cd7a7e055b9d1f3c3d8b634791";
		}

		public static string b523aa640fb76b0b11593d24654ebb60()
		{
			return "b12d1e6ce2b09df3e4f1bacab1401bab";
		}

		public static string a94b16f8e50cc76b01353efe02df0b3c()
		{
			return "bbbd1d30403120c93f889047c6b44f2d";
		}

		public static string b8ecb4e75bc7bdfa9ddf9a5e7d85fbb1()
		{
			return "b5cd4a0121eca1cb04c7dff599f44280";
		}

		public static string be424347cab94db8fb96a93a99d62bd7()
		{
			return "b50ba3b8aef534bfd3bf13bb568bf639";
		}

		public static string f76b265ec146db02cadbd706504d6e71()
		{
			return "b8d4edbf7be7b3df46e28f3ebcbbd957";
		}

		public static string d4be2e49b4f62d6b3891d909827bb7b2()
		{
			return "bf21ca05b0a55b84b57d2d80a579e3cb";
		}

		public static string bacafbee1836d67ac9569e975205b1d2()
		{
			return "a655d248746aef9e23391dafc0f0e58c";
		}

		public static string f059e43b26cf71f38235bc59dc341ff5()
		{
			return "de03c9f6e5e46b193090d6ac993ecdf7";
		}

		public static string b7ee4025d13e77cc17c446f1010f7336()
		{
			return "bd9a077be1f6b7130e5fa3d609e5c9ff";
		}

		public static string bff3eb5ce6aca348bc513ed3d5882946()
		{
			return "bf7b4b97549be924484f06985576f5e0";
		}

		public static string cef7d86a49da4312b49903dc57d8b377()
		{
			return "b59ebb9a9d9922e3f3587cb0267d52b9";
		}

		public static string b62126eac9a6ce26b7ee2ad007cebbae()
		{
			return "e17a5f3f38d0837ec5ebecb6a1ebdf92";
		}

		public static string b0cbd8dcae904d2b679eebbbc78a87b2()
		{
			return "bc773c977cc7ff1b4efcb7f85694509e";
		}

		public static string b557c9eebfb7b8fc56da5975679bb636()
		{
			return "b4b8ff4e70ec25ae5013f74b0e8b3abc";
		}


        /// <summary>
        /// Puts the form into processing mode only when the string test below passes. On any other
        /// value of Session.LastProcess, hiding BtnContinue is the only change, and all other
        /// controls keep their current state.
        /// </summary>
        private void FieldsToVariable()
        {
            #region Bagian Code Alwaysread

            // This runs before the check, so BtnContinue ends up hidden on both paths.
            BtnContinue.Visible = false;
            // C# == on strings compares values ordinally, so a difference in case or in whitespace
            // against the Module1.SERT result skips the whole branch.
            if (Session.LastProcess == Module1.SERT("迦逮道迍殪迋连歅殆歃歄歎歔殴殮歄", 657021024))
            {
                // TimerSaveSetting_Tick enables these five controls again. It also enables
                // BtnAddList and BtnRefreshList, which this method does not disable.
                Category.Enabled = false;
                LimitResults.Enabled = false;
                SaveToList.Enabled = false;
                BtnOtherOptions.Enabled = false;
                BtnActions.Enabled = false;

                // TimerSaveSetting_Tick reverses both of these changes. There, the export button
                // reappears only when Result.Datas holds at least one item.
                Progres.Visible = true;
                BtnExportToExcel.Visible = false;

                // The Session flags are set before the timers start and before GetDetail runs.
                // Anything that reads Session during that call therefore already sees IsProcessing
                // as true.
                Session.IsProcessing = true;
                Session.IsStopScroll = true;
                // BtnProses stays enabled and takes the Stop text from BaseConfig<CT>.Current.
                // TimerSaveSetting_Tick later restores the matching Start text.
                BtnProses.Text = BaseConfig<CT>.Current.Stop;
                BtnProses.Enabled = true;
                // Both timers start together here, and TimerSaveSetting_Tick turns both off again.
                timerSaveSetting.Enabled = true;
                timerSaveToDb.Enabled = true;
                // GetDetail is called last, once the controls, the Session flags and the timers
                // are all in their processing state.
                GetDetail();
            }
            #endregion
        }

        /// <summary>
        /// Registers URL filters with Browser only when Session.Cfg.FilterUrls has text. A null or
        /// empty value skips the call, so this method adds no filter.
        /// </summary>
        private void CreateBrowserAnCoreWebView2Obj()
        {
            #region Bagian CoreWebView2 initial
            if (!String.IsNullOrEmpty(Session.Cfg.FilterUrls))
            {
                // The separator comes from Module1.SERT. StringSplitOptions.None keeps empty
                // entries: with separator S, the value "aSSb" gives three items, "a", "" and "b",
                // and a trailing S adds a final empty item. All of these reach InitFilterUrl
                // unchanged.
                String[] FilterList = Session.Cfg.FilterUrls.Split(Module1.SERT("橶", 619473418), StringSplitOptions.None);
                // CoreWebView2WebResourceContext.All applies the filter list to every kind of
                // resource request, not to one kind such as documents or images.
                Browser.InitFilterUrl(FilterList, CoreWebView2WebResourceContext.All);
            }

            #endregion
        }

        /// <summary>
        /// The timer stops before the indicator is hidden. This keeps TimerWaiting from ticking
        /// while Waiting is hidden.
        /// </summary>
        private void SetDetailWhenFinish()
        {
            TimerWaiting.Stop();
            Waiting.Visible = false;
        }

        /// <summary>
        /// Returns the form to the idle state that FieldsToVariable left, and then saves the
        /// session. It reverses each control change made there and also enables BtnAddList and
        /// BtnRefreshList.
        /// </summary>
        private void TimerSaveSetting_Tick()
        {
            #region Executed when finish proccess detail

            // IsStopScroll stays true in the idle state, just as it was set in FieldsToVariable,
            // while IsProcessing goes back to false.
            Session.IsStopScroll = true;
            Session.IsProcessing = false;

            Category.Enabled = true;
            LimitResults.Enabled = true;
            SaveToList.Enabled = true;
            BtnAddList.Enabled = true;
            BtnRefreshList.Enabled = true;

            BtnOtherOptions.Enabled = true;
            BtnActions.Enabled = true;

            // The Start text replaces the Stop text that FieldsToVariable put on BtnProses, and
            // the button stays enabled.
            BtnProses.Text = BaseConfig<CT>.Current.Start;
            BtnProses.Enabled = true;

            Progres.Visible = false;
            // The export button shows only when a count above zero exists. After a run with no
            // results, such as Result.Datas.Count == 0, it stays hidden.
            BtnExportToExcel.Visible = Result.Datas.Count > 0;

            // These are the two timers that FieldsToVariable started. They stay off until a later
            // pass through that branch enables them again.
            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;

            // The timestamp is taken in UTC so it carries no local time-zone offset. It is set
            // before SaveSession, so the saved session includes the new LastUpdate.
            Session.LastUpdate = DateTime.UtcNow;
            SaveSession(false);

            #endregion
        }

        /// <summary>
        /// Each call adds exactly one to Progres.Value. After the bar's value is last assigned, the
        /// number of steps shown equals the number of calls.
        /// </summary>
        private void Progres_Step()
        {
            #region Bagian Progress Bar

            Progres.Value = Progres.Value + 1;

            #endregion
        }

        #endregion
    }
}
