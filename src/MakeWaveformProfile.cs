/*
 * Builds, once at construction, the list of iQ-R analog output units that the waveform tool can
 * offer, and answers queries about them. The constructor runs GetProfileInfo. It loads every unit
 * record from the "Product" root's unit configuration into m_ProfileUnitInfoArray. It then copies
 * into m_AnalogUnitInfoArray only the records with series Series_R and the analog output category,
 * minus three named unit types. GetUnitList and GetUnitInfoList read only that filtered list. For
 * each unit, GetUnitInfoList loads the unit's profile XML through GetChannelInfo, which reads one
 * string item via GetStringData and releases the profile before returning.
 */
using System.Collections.Generic;
using Mileria.GXW3.Entity.Managed.Base;
using ProfileSpec = Mileria.GXW3.Entity.Managed.Base.Product;
using Mileria.GXW3.Utility.Managed.ProfileAnalyzer;
using Mileria.GXW3.Entity.Managed;
using Mileria.GXW3.Entity.Managed.Framework;
using Mileria.GXW3.Utility.Managed.DeviceAnalyzer;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.MakeWaveformTypeR
{
    /// <summary>
    /// Profileより情報の取得を行うクラス
    /// </summary>
    class MakeWaveformProfile
    {
        #region 定数定義

        //--------------------------------------------------------------------------
        // プロファイルに関する定義
        //--------------------------------------------------------------------------
        /// <summary>
        /// アナログ入力
        /// </summary>
        public const uint PROFILESPEC_QX_CATEGORYID_ANALOGINPUT = 0x6100;

        /// <summary>
        /// アナログ出力
        /// </summary>
        public const uint PROFILESPEC_QX_CATEGORYID_ANALOGOUTPUT = 0x6200;

        /// <summary>
        /// アナログ入出力複合
        /// </summary>
        public const uint PROFILESPEC_QX_CATEGORYID_ANALOGINPUTOUTPUT = 0x6300;

        /// <summary>Aシーケンサ</summary>
        public const int Series_A = 0;

        /// <summary>QnAシーケンサ</summary>
        public const int Series_QnA = 1;

        /// <summary>Qnシーケンサ</summary>
        public const int Series_Qn = 2;

        /// <summary>QnUシーケンサ</summary>
        public const int Series_QnX = 3;

        /// <summary>無し</summary>
        public const int Series_Unknown = 7;

        /// <summary>iQ-Rシーケンサ</summary>
        public const int Series_R = 121;

        /// <summary>iQ-Qシーケンサ</summary>
        public const int Series_Q = 122;

        // Access Type
        private const string szProfile_AccessType_NA = @"NA";

        // Category
        private const string szProfile_Category_Folder = @"\";

        private const string szProfile_dot = ".";

        private const string szProfile_Write = @"W";

        private const string szProfile_Read = @"R";

        /// <summary>
        /// Exact, case-sensitive type names that GetProfileInfo drops from the analog output list
        /// even when series and category match; a name differing in any character is not excluded.
        /// </summary>
        private const string szUNIT_NAME_R60DA8G = @"R60DA8-G";

        private const string szUNIT_NAME_R60DA16G = @"R60DA16-G";

        /// <summary>
        /// The "(Q)" variant needs its own entry because the filter uses whole-string inequality,
        /// not a prefix match.
        /// </summary>
        private const string szUNIT_NAME_R60DA8GQ = @"R60DA8-G(Q)";

        // DataType
        /// <summary>
        /// 未設定
        /// </summary>
        private const uint MSFDEF_PROFILE_DATATYPE_NON_CHECK = 0;

        /// <summary>
        /// 列挙型
        /// </summary>
        private const uint MSFDEF_PROFILE_DATATYPE_ENUM = 1;

        /// <summary>
        /// マルチプル型
        /// </summary>
        private const uint MSFDEF_PROFILE_DATATYPE_MULTIPLE = 2;

        /// <summary>
        /// 角括弧型
        /// </summary>
        private const uint MSFDEF_PROFILE_DATATYPE_BRACKETS = 3;

        /// <summary>
        /// 範囲型
        /// </summary>
        private const uint MSFDEF_PROFILE_DATATYPE_RANGE = 4;

        /// <summary>
        /// 文字列型
        /// </summary>
        private const uint MSFDEF_PROFILE_DATATYPE_STRING = 5;

        /// <summary>
        /// 構造体型
        /// </summary>
        private const uint MSFDEF_PROFILE_DATATYPE_STRUCT = 6;

        /// <summary>
        /// 条件型
        /// </summary>
        private const uint MSFDEF_PROFILE_DATATYPE_CONDITION = 7;

        /// <summary>
        /// REQUESTフラグ型
        /// </summary>
        private const uint MSFDEF_PROFILE_DATATYPE_REQFLAG = 8;

        /// <summary>
        /// 関連要素ローカルコメント型
        /// </summary>
        private const uint MSFDEF_PROFILE_DATATYPE_RELATEDCOMM = 9;

        /// <summary>
        /// ローカルコメント型
        /// </summary>
        private const uint MSFDEF_PROFILE_DATATYPE_DUMMY_DATA = 10;

        /// <summary>
        /// 参照ターゲット型値
        /// </summary>
        private const uint MSFDEF_PROFILE_DATATYPE_REF_TARGET_VALUE = 11;

        /// <summary>
        /// 参照ターゲット型項目
        /// </summary>
        private const uint MSFDEF_PROFILE_DATATYPE_REF_TARGET_ITEM = 12;

        /// <summary>
        /// 参照構造体要素アドレス型
        /// </summary>
        private const uint MSFDEF_PROFILE_DATATYPE_REF_STRUCT_ELEM_ADDRESS = 13;

        /// <summary>
        /// 参照ユニットパート型
        /// </summary>
        private const uint MSFDEF_PROFILE_DATATYPE_REF_PART = 14;

        /// <summary>
        /// 参照ユニット要素型
        /// </summary>
        private const uint MSFDEF_PROFILE_DATATYPE_REF_ELEM = 15;

        /// <summary>
        /// 参照ユニット項目型
        /// </summary>
        private const uint MSFDEF_PROFILE_DATATYPE_REF_ITEM = 16;

        /// <summary>
        /// 参照ターゲット型項目全アイテム値
        /// </summary>
        private const uint MSFDEF_PROFILE_DATATYPE_REF_TARGET_ALL_VALUE = 17;

        /// <summary>
        /// 参照ターゲット型項目全アイテム
        /// </summary>
        private const uint MSFDEF_PROFILE_DATATYPE_REF_TARGET_ALL_ITEM = 18;

        /// <summary>
        /// 参照ターゲット型項目アイテムサイズ
        /// </summary>
        private const uint MSFDEF_PROFILE_DATATYPE_REF_TARGET_ITEM_SIZE = 19;

        /// <summary>
        /// 条件参照型
        /// </summary>
        private const uint MSFDEF_PROFILE_DATATYPE_CONDITION_REF = 20;

        /// <summary>
        /// 参照値
        /// </summary>
        private const uint MSFDEF_PROFILE_DATATYPE_REF_VALUE = 21;

        #endregion 定数定義

        #region 変数定義

        /// <summary>
        /// Every unit record returned by the unit configuration, filled during construction; this
        /// is the source list that the analog filter walks.
        /// </summary>
        List<ProfileSpec.ST_PROFILE_UNIT_INFO> m_ProfileUnitInfoArray = new List<ProfileSpec.ST_PROFILE_UNIT_INFO>( );
		/// <summary>
		/// Subset of m_ProfileUnitInfoArray kept for the tool, in source order; GetUnitList and
		/// GetUnitInfoList enumerate only this list, so both report units in that order.
		/// </summary>
		List<ProfileSpec.ST_PROFILE_UNIT_INFO> m_AnalogUnitInfoArray = new List<ProfileSpec.ST_PROFILE_UNIT_INFO>( );

        #endregion 変数定義

        #region enum

        /// <summary>
        /// Values come from declaration order starting at 0, so EMSFDEF_PROFILE_ITEMTYPE_DATA is 6;
        /// members are cast to uint and passed to the profile reader, so inserting or reordering
        /// members changes the number sent and the item looked up.
        /// </summary>
        public enum EMSFDEF_PROFILE_ITEMTYPE : uint
        {
            EMSFDEF_PROFILE_ITEMTYPE_UNKOWN = 0,
            EMSFDEF_PROFILE_ITEMTYPE_LABEL,
            EMSFDEF_PROFILE_ITEMTYPE_LABEL2,
            EMSFDEF_PROFILE_ITEMTYPE_CATEGORY,
            EMSFDEF_PROFILE_ITEMTYPE_NAME,
            EMSFDEF_PROFILE_ITEMTYPE_DATATYPE,
            /// <summary>
            /// Value 6, the item kind GetChannelInfo requests for its device info lookup.
            /// </summary>
            EMSFDEF_PROFILE_ITEMTYPE_DATA,
            EMSFDEF_PROFILE_ITEMTYPE_DEFAULT,
            EMSFDEF_PROFILE_ITEMTYPE_RANGE,
            EMSFDEF_PROFILE_ITEMTYPE_MIN_INC,
            EMSFDEF_PROFILE_ITEMTYPE_ENG_UNIT,
            EMSFDEF_PROFILE_ITEMTYPE_ACCESS,
            EMSFDEF_PROFILE_ITEMTYPE_EDIT,
            EMSFDEF_PROFILE_ITEMTYPE_ASSIGN,
            EMSFDEF_PROFILE_ITEMTYPE_UI_ATTRIBUTE,
            EMSFDEF_PROFILE_ITEMTYPE_WRITE_ORDER,
            EMSFDEF_PROFILE_ITEMTYPE_ARGUMENT,
            EMSFDEF_PROFILE_ITEMTYPE_OFFSET,
            EMSFDEF_PROFILE_ITEMTYPE_CODE,
            EMSFDEF_PROFILE_ITEMTYPE_REF,
            EMSFDEF_PROFILE_ITEMTYPE_ELE_NUM,
            EMSFDEF_PROFILE_ITEMTYPE_TARGET,
            EMSFDEF_PROFILE_ITEMTYPE_METHOD_TYPE,
            EMSFDEF_PROFILE_ITEMTYPE_WRITE_REGISTER,
            EMSFDEF_PROFILE_ITEMTYPE_WRITE_DATA,
            EMSFDEF_PROFILE_ITEMTYPE_WRITE_DATATYPE,
            EMSFDEF_PROFILE_ITEMTYPE_READ_REGISTER,
            EMSFDEF_PROFILE_ITEMTYPE_READ_DATA,
            EMSFDEF_PROFILE_ITEMTYPE_READ_DATATYPE,
            EMSFDEF_PROFILE_ITEMTYPE_INTERLOCK,
            EMSFDEF_PROFILE_ITEMTYPE_REQ_FLAG,
            EMSFDEF_PROFILE_ITEMTYPE_END_CONDITION,
            EMSFDEF_PROFILE_ITEMTYPE_ERR_CONDITION,
            EMSFDEF_PROFILE_ITEMTYPE_ERR_REGISTER,
            EMSFDEF_PROFILE_ITEMTYPE_INTER_REQ,
            EMSFDEF_PROFILE_ITEMTYPE_INTER_ANS,
            EMSFDEF_PROFILE_ITEMTYPE_RELATED_METHOD,
            EMSFDEF_PROFILE_ITEMTYPE_MESSAGE_TYPE,
            EMSFDEF_PROFILE_ITEMTYPE_MESSAGE_CODE,
            EMSFDEF_PROFILE_ITEMTYPE_REQUEST_AREA,
            EMSFDEF_PROFILE_ITEMTYPE_REQUEST_DATA,
            EMSFDEF_PROFILE_ITEMTYPE_REQUEST_DATATYPE,
            EMSFDEF_PROFILE_ITEMTYPE_RESPONSE_AREA,
            EMSFDEF_PROFILE_ITEMTYPE_RESPONSE_DATA,
            EMSFDEF_PROFILE_ITEMTYPE_RESPONSE_DATATYPE,
            EMSFDEF_PROFILE_ITEMTYPE_RELATED_MESSAGE,
            EMSFDEF_PROFILE_ITEMTYPE_ERR_CODE_RANGE,
            EMSFDEF_PROFILE_ITEMTYPE_REQUEST_TYPE,
            EMSFDEF_PROFILE_ITEMTYPE_RESPONSE_TYPE,
            EMSFDEF_PROFILE_ITEMTYPE_ERR_TYPE,
            EMSFDEF_PROFILE_ITEMTYPE_TYPE,
            EMSFDEF_PROFILE_ITEMTYPE_RELATED_ELE,
            EMSFDEF_PROFILE_ITEMTYPE_CONDITIONXVARIABLE,
            EMSFDEF_PROFILE_ITEMTYPE_CONDITIONX,
            EMSFDEF_PROFILE_ITEMTYPE_RESULTX,
            EMSFDEF_PROFILE_ITEMTYPE_COMMENT,
            EMSFDEF_PROFILE_ITEMTYPE_REMARK,
            EMSFDEF_PROFILE_ITEMTYPE_COMMENT1,
            EMSFDEF_PROFILE_ITEMTYPE_COMMENT2,
            EMSFDEF_PROFILE_ITEMTYPE_MAX
        }

        /// <summary>
        /// Numbered by declaration order from 0; EMSFDEF_PROFILE_PARTTYPE_DEVICE_INFO is 2, the
        /// part GetChannelInfo searches, so reordering shifts that lookup.
        /// </summary>
        public enum EMSFDEF_PROFILE_PARTTYPE : uint
        {
            EMSFDEF_PROFILE_PARTTYPE_UNKOWN = 0,
            EMSFDEF_PROFILE_PARTTYPE_FILE_INFO,
            EMSFDEF_PROFILE_PARTTYPE_DEVICE_INFO,
            EMSFDEF_PROFILE_PARTTYPE_BLOCK_INFO,
            EMSFDEF_PROFILE_PARTTYPE_BLOCK_INPUT,
            EMSFDEF_PROFILE_PARTTYPE_BLOCK_OUTPUT,
            EMSFDEF_PROFILE_PARTTYPE_BLOCK_PARAMETER,
            EMSFDEF_PROFILE_PARTTYPE_BLOCK_COMMAND,
            EMSFDEF_PROFILE_PARTTYPE_COMMIF_INFO,
            EMSFDEF_PROFILE_PARTTYPE_COMMIF_INPUT,
            EMSFDEF_PROFILE_PARTTYPE_COMMIF_OUTPUT,
            EMSFDEF_PROFILE_PARTTYPE_COMMIF_PARAMETER,
            EMSFDEF_PROFILE_PARTTYPE_COMMIF_COMMAND,
            EMSFDEF_PROFILE_PARTTYPE_METHOD,
            EMSFDEF_PROFILE_PARTTYPE_MESSAGE,
            EMSFDEF_PROFILE_PARTTYPE_STRUCT,
            EMSFDEF_PROFILE_PARTTYPE_ENUM,
            EMSFDEF_PROFILE_PARTTYPE_SELECT,
            EMSFDEF_PROFILE_PARTTYPE_COMMAND_ARGUMENT,
            EMSFDEF_PROFILE_PARTTYPE_CONDITION,
            EMSFDEF_PROFILE_PARTTYPE_P_SPECIALTOOLINFO,
            EMSFDEF_PROFILE_PARTTYPE_DIAGNOSTICMETHOD,
            EMSFDEF_PROFILE_PARTTYPE_MAX
        }

        /// <summary>
        /// Same numbering rule; EMSFDEF_PROFILE_SECTIONTYPE_DEVICE, value 2, is paired with the
        /// device info part in GetChannelInfo.
        /// </summary>
        public enum EMSFDEF_PROFILE_SECTIONTYPE : uint
        {
            EMSFDEF_PROFILE_SECTIONTYPE_UNKOWN = 0,
            EMSFDEF_PROFILE_SECTIONTYPE_FILE,
            EMSFDEF_PROFILE_SECTIONTYPE_DEVICE,
            EMSFDEF_PROFILE_SECTIONTYPE_BLOCK,
            EMSFDEF_PROFILE_SECTIONTYPE_COMMIF,
            EMSFDEF_PROFILE_SECTIONTYPE_MAX
        }

        #endregion enum

        #region メンバ関数

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MakeWaveformProfile()
        {
            // Filling both lists here makes each instance ready for GetUnitList and
            // GetUnitInfoList as soon as it is built; GetProfileInfo has no try block, so any
            // exception while reading the profile escapes from the constructor.
            GetProfileInfo();
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~MakeWaveformProfile()
        {
        }

        /// <summary>
        /// 対応ユニット名の一覧を取得する。
        /// </summary>
        /// <param name="szUnitList">ユニット名の一覧(戻り値)</param>
        /// <returns>true:名称取得成功
        ///          false:名称取得失敗</returns>
        public bool GetUnitList( ref List<string> szUnitList )
        {
            // The caller's list is emptied first, so the result never keeps earlier entries.
            szUnitList.Clear( );
            
            foreach ( ProfileSpec.ST_PROFILE_UNIT_INFO unitInfo in m_AnalogUnitInfoArray )
            {
                // Only szTypeName is reported; an empty filtered list yields an empty szUnitList,
                // and the method still returns true.
                szUnitList.Add( unitInfo.szTypeName );
            }

            return true;
        }

        /// <summary>
        /// 対応ユニット名の一覧を取得する。
        /// </summary>
        /// <param name="szUnitInfoList">ユニット情報の一覧(戻り値)</param>
        /// <returns>true:名称取得成功
        ///          false:名称取得失敗</returns>
        public bool GetUnitInfoList( ref List<MakeWaveformCommon.ProfileUnitInfo> szUnitInfoList )
        {
            // Cleared, as in GetUnitList, so repeated calls do not accumulate entries.
            szUnitInfoList.Clear();
            MakeWaveformCommon.ProfileUnitInfo profileInfo;

            // Each filtered unit costs one profile load in GetChannelInfo, so every call reads one
            // profile XML per unit.
            foreach (ProfileSpec.ST_PROFILE_UNIT_INFO unitInfo in m_AnalogUnitInfoArray)
            {
                profileInfo.unitInfo = unitInfo;

                // Reset per unit because GetStringData leaves its output untouched for "NA";
                // without this, such a unit would carry over the previous unit's text and channel
                // count.
                string szData = "";

                // アナログ出力チャンネル数を取得
                if (GetChannelInfo(unitInfo, ref szData))
                {
                    // GetStringData leaves szData as "" for "NA". Text that is not a number,
                    // "" included, gives chNum 0, as a missing item does.
                    int.TryParse(szData, out profileInfo.chNum);
                }
                else
                {
                    // A missing item, or an item that is not string-typed, is reported as zero
                    // channels instead of dropping the unit, so the output has exactly one entry
                    // per filtered unit.
                    profileInfo.chNum = 0;
                }

                szUnitInfoList.Add(profileInfo);
            }
            return true;
        }

        /// <summary>
        /// プロファイル(アナログ出力の情報のみ)より情報取得する。
        /// </summary>
        /// <returns>true:名称取得成功
        ///          false:名称取得失敗</returns>
        private bool GetProfileInfo( )
        {
			EntityProvider nameAccess = new EntityProvider( );

            // "Product"という名前のルート要素を探します
			IRoot rootElement = nameAccess.FindRoot( "Product" );

            // Unitのconfigを取得
			IElement [ ] unitConfig = rootElement.FindDescendants( ProfileSpec.Types.UnitConfig );
			// Only the first UnitConfig descendant is used; its GetProfileUnitInfo fills
			// m_ProfileUnitInfoArray through the ref argument.
			ProfileSpec.IUnitConfig unitProfile = ( ProfileSpec.IUnitConfig )unitConfig[ 0 ];
            // リストに取得したプロファイルユニット情報を格納 
			unitProfile.GetProfileUnitInfo( ref m_ProfileUnitInfoArray );

			uint deviceCategoryId;

			// Specify the device categories to be displayed.
			foreach ( ProfileSpec.ST_PROFILE_UNIT_INFO info in m_ProfileUnitInfoArray )
			{
				// Reset before parsing; uint.TryParse also writes 0 when the text is null, empty
				// or not plain decimal, so such records match no category and are skipped.
				deviceCategoryId = 0;

				// The text is parsed as decimal, so a record matches
				// PROFILESPEC_QX_CATEGORYID_ANALOGOUTPUT (0x6200) only when it reads "25088"; the
				// text "6200" parses to 6200 and does not match.
				uint.TryParse( info.szDeviceCategoryId, out deviceCategoryId );

				// Select iQ-R Output Unit
				// exclude unsuported R60DA-G
				if ( ( Series_R == info.iSeries )
					&& ( PROFILESPEC_QX_CATEGORYID_ANALOGOUTPUT == deviceCategoryId )
					&& ( info.szTypeName != szUNIT_NAME_R60DA8G )
					&& ( info.szTypeName != szUNIT_NAME_R60DA16G )
					&& ( info.szTypeName != szUNIT_NAME_R60DA8GQ ) )
				{
					// OutputのみをunitInfoArrayに抜き出し
					m_AnalogUnitInfoArray.Add( info );
				}
			}

            // Always true, and the constructor does not look at the result; an empty
            // m_AnalogUnitInfoArray just leaves the tool with no units.
            return true;
        }

        /// <summary>
        /// ユニット情報(プロファイル)よりアナログ出力チャンネル数を取得する。
        /// </summary>
        /// <param name="stProfileInfo">ユニット情報</param>
        /// <param name="szData">(out) アナログ出力チャンネル数</param>
        /// <returns>true:取得成功
        ///          false:取得失敗</returns>
        private bool GetChannelInfo(ProfileSpec.ST_PROFILE_UNIT_INFO stProfileInfo, ref string szData)
        {
            // Item path looked up under the device info part and device section of the unit's
            // profile; its string value is the channel count that GetUnitInfoList parses.
            string szPath = "ParallelSectionNum1";

            // 対象プロファイルのロード
            ClrMSF_Profile_ProfileData ProfProfileData = new ClrMSF_Profile_ProfileData(stProfileInfo.szProfileXml);

            // 対応アイテムの情報を取得
            ClrMSF_Profile_ItemInfo ProfItemInfo = ProfProfileData.GetUniItemInfo((uint)EMSFDEF_PROFILE_PARTTYPE.EMSFDEF_PROFILE_PARTTYPE_DEVICE_INFO
                                                                                , (uint)EMSFDEF_PROFILE_SECTIONTYPE.EMSFDEF_PROFILE_SECTIONTYPE_DEVICE
                                                                                , szPath
                                                                                , (uint)EMSFDEF_PROFILE_ITEMTYPE.EMSFDEF_PROFILE_ITEMTYPE_DATA);

            // No such item: the loaded profile is still released before returning false, and
            // szData keeps the caller's value.
            if (null == ProfItemInfo)
            {
				ProfProfileData.Delete( );
                return false;
            }

            bool ret = false;

            // 内容取得。文字列で取得
            ret = this.GetStringData(ProfItemInfo
                                    , ref szData);

            // プロファイル解放 
			ProfProfileData.Delete( );

            // False here means the item exists but is not string-typed; true covers both a real
            // value and "NA".
            return ret;
        }

        /// <summary>
        /// プロファイルの情報を文字列で取得
        /// </summary>
        /// <param name="itemInfo">プロファイルのアイテム情報</param>
        /// <param name="strData">文字列</param>
        /// <returns>true : 取得成功<br/>
        ///          false: 取得失敗</returns>
        private bool GetStringData(ClrMSF_Profile_ItemInfo itemInfo
                                  , ref string strData)
        {
            // Starts false, so any data type other than MSFDEF_PROFILE_DATATYPE_STRING reports
            // failure without touching strData.
            bool Ret = false;

            // データ型取得
            uint lDataType = itemInfo.CheckDataType();
            if (MSFDEF_PROFILE_DATATYPE_STRING == lDataType)
            {
                string lValue = itemInfo.GetStringData();

                // The literal "NA" counts as no value: strData keeps what the caller passed in,
                // yet the call still reports success.
                if (szProfile_AccessType_NA != lValue)
                {
                    // 取得データを設定
                    strData = lValue;
                }

                Ret = true;
            }

            return Ret;
        }
        #endregion メンバ関数

    }
}
