/*
 * Defines only integer constants: six support-state codes (SI_PATTERN_*, 0 to 5) and the numbers
 * of specification documents and rows (SI_EXSPEC_*, SI_LANGSPEC_*). SupportInfoDef has no mutable
 * fields, no methods and no instance data, so there is no shared state and no required call order;
 * callers compare against or pass these ints. Row numbers are laid out by digit position:
 * top-level steps of 100, with finer children at steps of 10 and 1, and they rise strictly in
 * declaration order. The pattern codes and the document numbers 1 and 2 overlap in value, so an
 * int alone does not say which set it came from.
 */
namespace Mileria.GXW3.HardwareInfo.Managed
{
    /// <summary>
    /// Because the class is internal, these names are reachable from the declaring assembly. Each
    /// const is substituted into the code that uses it when that code compiles, so a changed number
    /// reaches only code rebuilt afterwards. Members are read through the type name, for example
    /// SupportInfoDef.SI_PATTERN_4, and no instance is needed.
    /// </summary>
    internal class SupportInfoDef
    {

        // *************************************************************************
        // パターン定義
        // *************************************************************************
        public const int SI_PATTERN_DEFAULT = 0;    // 機能等の対応状況のパターン:デフォルト対応状態
        /// <summary>
        /// Pattern codes run consecutively from SI_PATTERN_DEFAULT at 0. Zero is also what a C# int
        /// field or array element holds before anything is assigned, so an unset pattern slot reads
        /// as the default state rather than as pattern 1.
        /// </summary>
        public const int SI_PATTERN_1 = 1;          // 機能等の対応状況のパターン:対応しない
        /// <summary>
        /// Patterns 2 to 5 form a two-by-two grid over support in the previous release and support
        /// in this one. Not then but yes now gives 2, yes then but not now gives 3, yes both times
        /// gives 4, and not either time gives 5. Pattern 1 stands outside that grid as plain
        /// non-support, with no comparison between releases.
        /// </summary>
        public const int SI_PATTERN_2 = 2;          // 機能等の対応状況のパターン:前回リリース時から非対応だったが、今回から対応
        /// <summary>
        /// Codes 2 and 3 are the only ones where the answer differs between the two releases, so a
        /// change in support between releases is tested as p == 2 || p == 3. For example, an item
        /// moving from supported to unsupported yields 3.
        /// </summary>
        public const int SI_PATTERN_3 = 3;          // 機能等の対応状況のパターン:前回リリース時から対応しているが、今回から非対応
        /// <summary>
        /// Patterns 4 and 5 both mean the answer is the same in both releases, and they differ only
        /// in whether that shared answer is support (4) or non-support (5). Together with 2, the
        /// codes under which the current release supports the item are 2 and 4.
        /// </summary>
        public const int SI_PATTERN_4 = 4;          // 機能等の対応状況のパターン:前回リリース時から対応しており、今回も対応
        /// <summary>
        /// SI_PATTERN_5 is the highest code, so the six patterns fill 0 to 5 with no gaps, and any
        /// int outside that range matches none of them. Values 1 and 2 here equal SI_EXSPEC_DOC and
        /// SI_LANGSPEC_DOC further down, so a bare 1 or 2 can belong to either set.
        /// </summary>
        public const int SI_PATTERN_5 = 5;          // 機能等の対応状況のパターン:前回リリース時から非対応だった機能で、今回も非対応



        // *************************************************************************
        // 仕様・行番号定義（ｴｸｽﾌﾟﾛｰﾗｰ用）
        // *************************************************************************

        // Ｄｏｃ１
        public const int SI_EXSPEC_DOC = 1;                                                  // doc-1

        // Ｓｐｅｃ１
        public const int SI_EXSPEC_BRIEF_DIR = 100;                                          // 概要・システム構成：親項目（機能等の動作仕様）
        /// <summary>
        /// Top-level rows advance by 100 in declaration order, starting from SI_EXSPEC_BRIEF_DIR at
        /// 100. This leaves 99 free values above each row for children. SI_EXSPEC_DOC at 1 lies
        /// below 100, so no document number equals a row number.
        /// </summary>
        public const int SI_EXSPEC_BRIEF = 200;                                              // 概要
        /// <summary>
        /// Each _DIR constant and the entries after it form a contiguous run of values. SYSCONF_DIR
        /// at 300 is followed by 400, 500, 600 and 700, and then INSTALL_DIR opens the next run at
        /// 800, so every member of this run satisfies 300 &lt;= value &lt; 800.
        /// </summary>
        public const int SI_EXSPEC_SYSCONF_DIR = 300;                                        // システム構成：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_SYSCONF = 400;                                            // システム構成
        public const int SI_EXSPEC_SYSCONF_DEV = 500;                                        // GX Works2とパソコンの対応
        public const int SI_EXSPEC_SYSCONF_ATCH = 600;                                       // 付属品（miniDCプラグ）
        public const int SI_EXSPEC_ENVIRONMENT = 700;                                        // 動作環境（メモリ、ACアダプタ）
        public const int SI_EXSPEC_INSTALL_DIR = 800;                                        // インストール：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_INSTALL = 900;                                            // インストール
        /// <summary>
        /// The set is closed only by convention, because these are plain ints. Nothing stops a
        /// caller from passing, say, 1050, which falls between SI_EXSPEC_REGISTRY and
        /// SI_EXSPEC_SPECIFICATION and names no row here.
        /// </summary>
        public const int SI_EXSPEC_REGISTRY = 1000;                                          // レジストリ
        public const int SI_EXSPEC_SPECIFICATION = 1100;                                     // 調整：中項目（機能等の動作仕様）
        public const int SI_EXSPEC_PUBLIC_SPEC = 1200;                                       // 公開仕様
        public const int SI_EXSPEC_PERFORMANCE_SPEC = 1300;                                  // 性能仕様
        public const int SI_EXSPEC_PROGRAMMING_SPEC = 1400;                                  // プログラミング仕様
        public const int SI_EXSPEC_APPEARANCE = 1500;                                        // 見栄え
        public const int SI_EXSPEC_FUNCTION = 1600;                                          // 機能
        public const int SI_EXSPEC_OVERALLSPEC_DIR = 1700;                                   // 全体仕様：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_OVERALLSPEC = 1800;                                       // 全体仕様
        public const int SI_EXSPEC_FUNCTION_LIST_DIR = 1900;                                 // 各機能仕様：中項目（機能等の動作仕様）
        public const int SI_EXSPEC_FUNCTION_LIST = 2000;                                     // 各機能一覧
        /// <summary>
        /// A _DIR value may be followed by a single entry before the next _DIR: 1700 has only 1800
        /// and 1900 has only 2000. The run that opens at 2100 is much longer and reaches 3900
        /// before SI_EXSPEC_COMMON_VIEW_DIR at 4000.
        /// </summary>
        public const int SI_EXSPEC_FUNC_PRECEDENCE_DIR = 2100;                               // 機能別の仕様・動作：中項目（機能等の動作仕様）
        public const int SI_EXSPEC_FUNC_PRECEDENCE = 2200;                                   // 機能別の仕様・動作
        public const int SI_EXSPEC_FUNC_COMMON = 2300;                                       // 機能共通仕様
        public const int SI_EXSPEC_UNITED_SPEC = 2400;                                       // 共通仕様
        public const int SI_EXSPEC_MENU = 2500;                                              // メニュー
        /// <summary>
        /// Children of a hundred-step row take the parent's value plus 1, 2 and so on.
        /// SI_EXSPEC_MENU is 2500, so its children are 2501 and 2502, both still below
        /// SI_EXSPEC_TOOLBAR at 2600. Integer division recovers the parent: 2501 / 100 * 100 gives
        /// 2500.
        /// </summary>
        public const int SI_EXSPEC_MENU_CLOCK_SETTING = 2501;                                // メニュー＞時刻設定
        /// <summary>
        /// A third child of SI_EXSPEC_MENU would take 2503. Up to 99 children fit under a parent
        /// before a value would reach 2600 and collide with the next top-level row.
        /// </summary>
        public const int SI_EXSPEC_MENU_DUPLEX_OPERATION_DISPLAY = 2502;                     // メニュー＞二重化
        public const int SI_EXSPEC_TOOLBAR = 2600;                                           // ツールバー
        public const int SI_EXSPEC_SHORTCUT_KEY = 2700;                                      // ショートカットキー
        public const int SI_EXSPEC_SHORTCUT_MENU = 2800;                                     // ショートカットメニュー
        public const int SI_EXSPEC_WHOLE_DISPLAY = 2900;                                     // 表示方法
        public const int SI_EXSPEC_DISPLAY_MESSAGE = 3000;                                   // 各種メッセージ
        /// <summary>
        /// Values 3100 through 3600 form one unbroken run, with SI_EXSPEC_RESERVED_AND_BLOCK_WORD
        /// first and five word-list rows after it. Among this class's constants, the check 3100
        /// &lt; value &lt;= 3600 selects exactly those five.
        /// </summary>
        public const int SI_EXSPEC_RESERVED_AND_BLOCK_WORD = 3100;                           // 予約語・禁則語：中項目（各機能仕様）
        public const int SI_EXSPEC_BLOCK_WORD = 3200;                                        // 禁則語
        public const int SI_EXSPEC_WINDOWS_RESERVED = 3300;                                  // Windows予約語
        public const int SI_EXSPEC_DATATYPE_RESERVED = 3400;                                 // データタイプ予約語
        public const int SI_EXSPEC_COMPILE_RESERVED = 3500;                                  // コンパイル予約語
        public const int SI_EXSPEC_IEC_RESERVED = 3600;                                      // IEC用語予約語
        public const int SI_EXSPEC_COMMON_DESIGN_POINT = 3700;                               // 各機能別の設計ポイント：中項目（各機能仕様）
        public const int SI_EXSPEC_DEVMEM_UI = 3800;                                         // デバイスメモリのUI：中項目（各機能仕様）
        public const int SI_EXSPEC_DETAIL_FUNC = 3900;                                       // 各機能の詳細仕様：中項目（各機能仕様）
        /// <summary>
        /// The COMMON_VIEW run spans twelve constants, 4000 through 5100 in steps of 100, and it
        /// ends just before SI_EXSPEC_START_EXIT_DIR at 5200.
        /// </summary>
        public const int SI_EXSPEC_COMMON_VIEW_DIR = 4000;                                   // 共通画面：親項目（共通ビュー）
        public const int SI_EXSPEC_COMMON_WORK_WINDOW = 4100;                                // ワーキングウィンドウの制御
        public const int SI_EXSPEC_COMMON_STATUS_BAR = 4200;                                 // ステータスバー制御
        public const int SI_EXSPEC_COMMON_NAVI_WINDOW = 4300;                                // ナビゲーションウィンドウ制御
        public const int SI_EXSPEC_COMMON_NAVI_WINDOW_PROJECT_VIEW = 4400;                   // プロジェクトビュー（制御）
        public const int SI_EXSPEC_COMMON_OVERVIEW_BEHAVIOR = 4500;                          // 標準ツールバーの表示動作
        public const int SI_EXSPEC_COMMON_PROJECT_VIEW_SHORTCUT = 4600;                      // プロジェクトビューのショートカットメニュー（共通ビュー）
        public const int SI_EXSPEC_COMMON_PROJECT_VIEW = 4700;                               // プロジェクトビューの仕様（共通ビュー）
        public const int SI_EXSPEC_COMMON_OVERVIEW_CONTENTS = 4800;                          // 概要ビューの内容
        public const int SI_EXSPEC_COMMON_OUTPUT_WINDOW = 4900;                              // 出力ウィンドウ制御
        public const int SI_EXSPEC_COMMON_COLOR_FONT = 5000;                                 // 色＆フォント表示機能制御
        public const int SI_EXSPEC_COMMON_COLOR_FONT_LIST = 5100;                            // 色＆フォント対象リスト
        public const int SI_EXSPEC_START_EXIT_DIR = 5200;                                    // 起動・終了：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_START_EXIT = 5300;                                        // 起動・終了
        /// <summary>
        /// SI_EXSPEC_PROJ_DIR at 5400 is followed by eleven entries from 5500 to 6500, with no
        /// children and no gaps, ending before SI_EXSPEC_DATA_DIR at 6600.
        /// </summary>
        public const int SI_EXSPEC_PROJ_DIR = 5400;                                          // プロジェクト：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_PROJ_NEW = 5500;                                          // プロジェクト＞「新規作成」対応
        public const int SI_EXSPEC_PROJ_CLOSE = 5600;                                        // プロジェクト＞「クローズ」対応
        public const int SI_EXSPEC_PROJ_OPEN_SAVE = 5700;                                    // プロジェクト＞「開く」「上書き保存」対応
        public const int SI_EXSPEC_PROJ_LINK_GXW2_GD1 = 5800;                                // プロジェクト＞「GXW2 GD1ファイルへのファイルリンク対応
        public const int SI_EXSPEC_PROJ_DELETE = 5900;                                       // プロジェクト＞「削除」対応
        public const int SI_EXSPEC_PROJ_VERFIY = 6000;                                       // プロジェクト＞「検証」対応
        public const int SI_EXSPEC_PROJ_COMPRESS = 6100;                                     // プロジェクト＞「圧縮」対応
        public const int SI_EXSPEC_PROJ_COPY = 6200;                                         // プロジェクト＞「コピー」対応
        public const int SI_EXSPEC_PROJ_HISTORY = 6300;                                      // プロジェクトファイル履歴
        public const int SI_EXSPEC_PROJ_AUTO_SAVE = 6400;                                    // プロジェクトの自動保存
        public const int SI_EXSPEC_PROJ_USE_HISTORY = 6500;                                  // プロジェクト使用履歴情報
        public const int SI_EXSPEC_DATA_DIR = 6600;                                          // データ編集：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_DATA_OPERATION = 6700;                                    // データの基本操作
        public const int SI_EXSPEC_DATA_COMPILE_STATUS = 6800;                               // データのコンパイル状態制御
        public const int SI_EXSPEC_DATA_LIST = 6900;                                         // データ操作の部品一覧
        /// <summary>
        /// The X and W variants of one item take two consecutive hundreds, here 7000 and then 7100.
        /// Their order is not fixed across the class: the security pair puts W at 9100 before X at
        /// 9200, while the option pair puts X at 31000 before W at 31100. Name the constant
        /// directly rather than deriving one variant from the other by adding 100.
        /// </summary>
        public const int SI_EXSPEC_DATA_COPY_PASTE_X = 7000;                                 // データのコピー＆貼付機能（Ｘ用）              【試験環境準備で試験実施】
        public const int SI_EXSPEC_DATA_COPY_PASTE_W = 7100;                                 // データのコピー＆貼付機能（Ｗ用）              【試験環境準備で試験実施】
        public const int SI_EXSPEC_DATA_CONVINE = 7200;                                      // 形式変換機能
        public const int SI_EXSPEC_DATA_NORMAL_CONNECTION = 7300;                            // 普通接続オブジェクトの仕様
        public const int SI_EXSPEC_DATA_PROPERTY = 7400;                                     // データ＞プロパティ
        public const int SI_EXSPEC_OTHER_FORMAT_DIR = 7500;                                  // 他形式：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_OTHER_FORMAT_GXW2_IMPORT = 7600;                          // 他形式（ＧＸ　Ｗｏｒｋｓ２形式）の取り込み
        public const int SI_EXSPEC_OTHER_FORMAT_XML_IMPORT = 7700;                           // 他形式（ＸＭＬ形式）の取り込み
        public const int SI_EXSPEC_OTHER_FORMAT_XML_EXPORT = 7800;                           // 他形式（ＸＭＬ形式）の書出し
        public const int SI_EXSPEC_LIBRARY_DIR = 7900;                                       // ライブラリー：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_LIBRARY = 8000;                                           // ライブラリー
        /// <summary>
        /// The library run has SI_EXSPEC_LIBRARY_DIR at 7900 and eight entries from 8000 to 8700 in
        /// steps of 100, ending before SI_EXSPEC_SECURITY_DIR at 8800.
        /// </summary>
        public const int SI_EXSPEC_LIBRARY_WINDOW = 8100;                                    // ライブラリー＞「ライブラリー」ウィンドウ
        public const int SI_EXSPEC_LIBRARY_NEWDATA = 8200;                                   // ライブラリー＞「ライブラリー」＞「新規登録」
        public const int SI_EXSPEC_LIBRARY_SELECT = 8300;                                    // ライブラリー＞「ライブラリー」＞「ライブラリー選択」
        public const int SI_EXSPEC_LIBRARY_COMPILE = 8400;                                   // ライブラリー＞「ライブラリー」＞「コンパイル」
        public const int SI_EXSPEC_LIBRARY_RELOAD = 8500;                                    // ライブラリー＞「ライブラリー」＞「再読み込み」
        public const int SI_EXSPEC_LIBRARY_SAVE = 8600;                                      // ライブラリー＞「ライブラリー」＞「保存」「名前を付けて保存」
        public const int SI_EXSPEC_LIBRARY_HELP_VIRSION_VIEW = 8700;                         // ライブラリー＞「ライブラリー」＞「ヘルプ」「バージョン情報」

        /// <summary>
        /// SI_EXSPEC_SECURITY_DIR at 8800 opens a run of five entries, 8900 through 9300, that ends
        /// at SI_EXSPEC_PROJECT_PARTS_SEARCH_DIR at 9400.
        /// </summary>
        public const int SI_EXSPEC_SECURITY_DIR = 8800;                                      // セキュリティ：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_SECURITY = 8900;                                          // セキュリティ
        public const int SI_EXSPEC_SECURITY_KEY = 9000;                                      // セキュリティ＞「暗号キー設定」
        public const int SI_EXSPEC_SECURITY_PARTS_PROTECTION_W = 9100;                       // セキュリティ＞「プロテクト解除」（Ｗ用）              【試験環境準備で試験実施】
        public const int SI_EXSPEC_SECURITY_PARTS_PROTECTION_X = 9200;                       // セキュリティ＞「プロテクト解除」（Ｘ用）              【試験環境準備で試験実施】
        public const int SI_EXSPEC_SECURITY_REMOTE_PASSWORD = 9300;                          // セキュリティ＞「リモートパスワード解除」

        /// <summary>
        /// Three two-constant runs follow one another: 9400/9500, 9600/9700 and 9800/9900. Each is
        /// a _DIR value with a single entry 100 above it.
        /// </summary>
        public const int SI_EXSPEC_PROJECT_PARTS_SEARCH_DIR = 9400;                          // プロジェクト部品検索：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_PROJECT_PARTS_SEARCH = 9500;                              // プロジェクト部品検索                                  【評価対象見送り】
        public const int SI_EXSPEC_UNIT_CONFIGURATION_DIR = 9600;                            // ユニット構成：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_UNIT_CONFIGURATION = 9700;                                // ユニット構成
        public const int SI_EXSPEC_UNIT_IO_CHANGE_DIR = 9800;                                // ユニットIO種類変更：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_UNIT_IO_CHANGE = 9900;                                    // ユニットIO種類変更

        /// <summary>
        /// From here on, row numbers have five decimal digits. Sorting them as text would misplace
        /// them, because "10000" compares below "200" character by character. Order rows by their
        /// int values, which rise in declaration order throughout the row constants.
        /// </summary>
        public const int SI_EXSPEC_VERIFY_RES_VIEW_DIR = 10000;                              // 検証結果表示機能：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_VERIFY_RES_VIEW = 10100;                                  // 検証結果表示
        public const int SI_EXSPEC_VERIFY_RES_VIEW_PARAM = 10200;                            // 検証結果・パラメータウィンドウ
        public const int SI_EXSPEC_VERIFY_RES_VIEW_ITEM_LIST = 10300;                        // パラメータ項目一覧

        /// <summary>
        /// The parameter run holds seventeen constants, from SI_EXSPEC_PARAM_DIR at 10400 up to
        /// SI_EXSPEC_UNIT_PARAM_REMOTE_PASSWORD at 11950, and it stops before 12000.
        /// </summary>
        public const int SI_EXSPEC_PARAM_DIR = 10400;                                        // パラメータ：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_PARAM_SETTING = 10500;                                    // パラメータ設定
        public const int SI_EXSPEC_PARAM_SETTING_DETAIL = 10600;                             // パラメータ設定仕様
        public const int SI_EXSPEC_PARAM_UNIT_DATA_LIST = 10700;                             // ユニットデータ一覧表（産業用テンプレート）
        public const int SI_EXSPEC_SYSTEM_PARAM = 10800;                                     // システムパラメータ
        public const int SI_EXSPEC_SYSTEM_COMMON_PARAM = 10900;                              // システム共通パラメータ
        public const int SI_EXSPEC_CPU_UNIT_PARAM = 11000;                                   // ＣＰＵユニットパラメータ                               【評価対象見送り】
        public const int SI_EXSPEC_UNIT_PARAM_CPU = 11100;                                   // ＣＰＵユニットパラメータ
        public const int SI_EXSPEC_PARAM_UNIT_CPU_DETAIL = 11200;                            // ＣＰＵユニットパラメータ仕様：中項目（各機能仕様）
        public const int SI_EXSPEC_UNIT_PARAM_NET = 11300;                                   // ネットワークパラメータ
        public const int SI_EXSPEC_UNIT_PARAM_NET_DETAIL = 11400;                            // ネットワークパラメータ仕様：中項目（各機能仕様）
        public const int SI_EXSPEC_UNIT_PARAM_INTELLI = 11500;                               // インテリジェント機能ユニットパラメータ
        public const int SI_EXSPEC_UNIT_PARAM_INTELLI_REFRESH = 11600;                       // インテリジェント機能ユニットパラメータ (リフレッシュ)
        public const int SI_EXSPEC_UNIT_PARAM_INTELLI_DETAIL = 11700;                        // インテリジェント機能ユニットパラメータ仕様：中項目（各機能仕様）
        public const int SI_EXSPEC_UNIT_PARAM_PROFILE_DETAIL = 11800;                        // プロファイルデータ仕様：中項目（各機能仕様）
        public const int SI_EXSPEC_UNIT_PARAM_PROFILE_SHEET = 11900;                         // プロファイルシート
        /// <summary>
        /// 11950 is a half step rather than a multiple of 100. It lies between
        /// SI_EXSPEC_UNIT_PARAM_PROFILE_SHEET at 11900 and
        /// SI_EXSPEC_PARAM_AUTO_REFRESH_DEVICE_SETTING at 12000, so numeric order places it right
        /// after the profile sheet. Integer division by 100 gives 119, which groups it with 11900.
        /// </summary>
        public const int SI_EXSPEC_UNIT_PARAM_REMOTE_PASSWORD = 11950;                       // リモートパスワード

        public const int SI_EXSPEC_PARAM_AUTO_REFRESH_DEVICE_SETTING = 12000;                // オートリフレッシュデバイス設定機能：中項目（各機能仕様）
        public const int SI_EXSPEC_PARAM_PROFILE_X64AD = 12100;                              // X64ADプロファイルデータ
        public const int SI_EXSPEC_PARAM_PROFILE_X75P2 = 12200;                              // X75P2プロファイルデータ
        /// <summary>
        /// SI_EXSPEC_AUTO_ASSIGN_DEV_DIR at 12300 opens a two-constant run, 12300 and 12400, before
        /// SI_EXSPEC_LABEL_DIR at 12500.
        /// </summary>
        public const int SI_EXSPEC_AUTO_ASSIGN_DEV_DIR = 12300;                              // オート割付デバイス設定機能：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_AUTO_ASSIGN_DEV = 12400;                                  // オート割付デバイス設定機能

        public const int SI_EXSPEC_LABEL_DIR = 12500;                                        // ラベル：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_LABEL_VIEW = 12600;                                       // ラベルビュー
        public const int SI_EXSPEC_LABEL_EDIT = 12700;                                       // ラベル編集
        public const int SI_EXSPEC_LABEL_AUTO_TRAC = 12800;                                  // ラベルの自動追跡
        public const int SI_EXSPEC_LABEL_ALIAS = 12900;                                      // ラベルのエイリアス
        public const int SI_EXSPEC_LABEL_INIT_VALUE = 13000;                                 // ラベルの初期値
        public const int SI_EXSPEC_LABEL_IMPORT_EXPORT = 13100;                              // ラベルのインポート＆エクスポート
        public const int SI_EXSPEC_LABEL_TASK_SETTING = 13200;                               // ラベルの課題設定
        public const int SI_EXSPEC_LABEL_EXTERNAL_ACCESS = 13300;                            // ラベルの外部アクセス
        /// <summary>
        /// 13350 is another half step, placing SI_EXSPEC_LABEL_SYSTEMLABEL between
        /// SI_EXSPEC_LABEL_EXTERNAL_ACCESS at 13300 and SI_EXSPEC_LABEL_VERIFY at 13400. The label
        /// run therefore holds eleven constants from 12500 to 13400.
        /// </summary>
        public const int SI_EXSPEC_LABEL_SYSTEMLABEL = 13350;                                // システムラベルの仕様
        public const int SI_EXSPEC_LABEL_VERIFY = 13400;                                     // ラベル検証結果

        /// <summary>
        /// The LD run is the longest in the class, with forty-eight constants from 13500 to 18300.
        /// All of them are at hundred or step-of-100 positions, with no children.
        /// </summary>
        public const int SI_EXSPEC_LD_DIR = 13500;                                           // ＬＤエディタ動作の仕様（GX Works2 version 1.0d）：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_LD_UNDO_REDO = 13600;                                     // ＵＮＤＯ／ＲＥＤＯ
        public const int SI_EXSPEC_LD_COPY_PASTE_ZOOM = 13700;                               // コピー＆貼付け＆ズーム
        public const int SI_EXSPEC_LD_CANDIDATE = 13800;                                     // 入力補完
        /// <summary>
        /// SI_EXSPEC_LD_SPLIT_WINDOW jumps from 13800 to 14000. No constant in the class has the
        /// value 13900, so that number names no row here.
        /// </summary>
        public const int SI_EXSPEC_LD_SPLIT_WINDOW = 14000;                                  // スプリットウィンドウ
        public const int SI_EXSPEC_LD_WINDOW_TITLE = 14100;                                  // ウィンドウタイトル
        public const int SI_EXSPEC_LD_REF_TREE = 14200;                                      // 参照ツリー一覧
        public const int SI_EXSPEC_LD_LABEL_AUTO_REG = 14300;                                // デバイスメモリへのラベル自動登録機能
        public const int SI_EXSPEC_LD_COMPLE_RES_VIEW = 14400;                               // コンパイル結果表示機能
        public const int SI_EXSPEC_LD_OFFLINE_MONITOR = 14500;                               // オフラインモニタ機能
        public const int SI_EXSPEC_LD_TEMPLATE = 14600;                                      // テンプレート機能
        public const int SI_EXSPEC_LD_INPUT_INST_TEXT = 14700;                               // 命令文字列入力時の動作
        public const int SI_EXSPEC_LD_ROW_COLUM_EDIT = 14800;                                // 行・列編集
        public const int SI_EXSPEC_LD_CIRCUIT_LINE_EDIT = 14900;                             // 回路線編集
        public const int SI_EXSPEC_LD_CIRCUIT_SYMBOL_INSERT = 15000;                         // ブールプログラムの回路記号の挿入
        public const int SI_EXSPEC_LD_DOC_EDIT = 15100;                                      // ドキュメント編集
        public const int SI_EXSPEC_LD_SIMPLE_EDIT = 15200;                                   // 簡易編集
        public const int SI_EXSPEC_LD_EXPANSION_COPY = 15300;                                // 拡張コピー機能
        public const int SI_EXSPEC_LD_MOUSE_OPRETION = 15400;                                // マウスホイール操作時
        public const int SI_EXSPEC_LD_INLINEST = 15500;                                      // インラインストラクチャードテキスト
        public const int SI_EXSPEC_LD_FBINSTANCE_NAME_EDIT = 15600;                          // ＦＢインスタンスの名前編集
        public const int SI_EXSPEC_LD_FB_PROPERTY = 15700;                                   // ＦＢのプロパティ
        public const int SI_EXSPEC_LD_FB_NAVI = 15800;                                       // ＦＢ仕様ナビゲーション機能
        public const int SI_EXSPEC_LD_NOP_BATCH_INSERT = 15900;                              // 命令の一括挿入機能
        public const int SI_EXSPEC_LD_FB_NAME_CHANGE_AUTO_UPDATE = 16000;                    // ＦＢ呼出の名称に変数が含まれている場合の自動更新機能
        public const int SI_EXSPEC_LD_PROGRAM_VIEW = 16100;                                  // プログラムリスト表示機能
        public const int SI_EXSPEC_LD_STATEMENT_TREE_VIEW = 16200;                           // プログラムツリー表示                                  【評価対象見送り】
        public const int SI_EXSPEC_LD_MC_NEST_VIEW = 16300;                                  // ＭＣ／ＭＣＲ／ＥＮＤの階層表示
        public const int SI_EXSPEC_LD_LABLE_VIEW_FORMAT = 16400;                             // ラベル表示形式（ＰＷＳ→ＧＸ２）
        public const int SI_EXSPEC_LD_PROGRAM_FOLD = 16500;                                  // プログラムの折りたたみ
        public const int SI_EXSPEC_LD_INSTRUCTION_HELP = 16600;                              // 命令ヘルプ機能
        public const int SI_EXSPEC_LD_VERIFY_RES_DETAIL_VIEW = 16700;                        // 検証結果詳細表示
        public const int SI_EXSPEC_LD_SEARCH_REPLACE = 16800;                                // 簡易置換/クロスリファレンス
        public const int SI_EXSPEC_LD_SIMPLE_SEARCH = 16900;                                 // 簡易検索
        public const int SI_EXSPEC_LD_OPTION = 17000;                                        // オプション
        public const int SI_EXSPEC_LD_MOUSE_GESTURE = 17100;                                 // マウスジェスチャ
        public const int SI_EXSPEC_LD_PRESENT_VALUE_VIEW = 17200;                            // ＦＢインスタンスの入力欄に現在値を表示する機能
        public const int SI_EXSPEC_LD_FBINSTANCE_SELECT = 17300;                             // ＦＢインスタンス選択機能
        public const int SI_EXSPEC_LD_CIRCUIT_MONITOR_RESISTOR = 17400;                      // 接続線のモニタ対象登録
        public const int SI_EXSPEC_LD_CIRCUIT_DISABLE = 17500;                               // 接続線の無効
        public const int SI_EXSPEC_LD_PRESENT_VALUE_CANGE = 17600;                           // 現在値を変更する機能
        public const int SI_EXSPEC_LD_FORCED_IO_RESISTOR = 17700;                            // ＩＯの強制ＯＮ／ＯＦＦの登録
        public const int SI_EXSPEC_LD_EXECUTE_CONDITION = 17800;                             // 実行条件
        public const int SI_EXSPEC_LD_TCVALUE_CHANGE = 17900;                                // タイマー／カウンタの現在値を変更する機能
        public const int SI_EXSPEC_LD_POWER_FLOW = 18000;                                    // パワーフロー表示機能
        public const int SI_EXSPEC_LD_SKELETON = 18100;                                      // スケルトン機能
        public const int SI_EXSPEC_LD_COMPATIBLE = 18200;                                    // 上位互換機能の動作仕様
        public const int SI_EXSPEC_LD_COMMON = 18300;                                        // ＬＤ編集と共通化してよいはずの機能の共通化

        /// <summary>
        /// The ST run spans forty-one constants, 18400 to 22400, with no gaps and no children, and
        /// it ends before SI_EXSPEC_PARTS_SELECT_DIR at 22500.
        /// </summary>
        public const int SI_EXSPEC_ST_DIR = 18400;                                           // ＳＴエディタ動作の仕様（ＧＸ　Ｗｏｒｋｓ３ー１ｓｔＲｅｌｅａｓｅ）：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_ST_EDITOR = 18500;                                        // ＳＴエディタ共通仕様（表示＆編集制御）
        public const int SI_EXSPEC_ST_PROGRAM_EDIT = 18600;                                  // プログラム編集
        public const int SI_EXSPEC_ST_WINDOW_SAVE_SPEC = 18700;                              // ウィンドウ・設定情報保存先をレジストリからプロジェクトに変更
        public const int SI_EXSPEC_ST_PROGRAM_FOLD = 18800;                                  // プログラム／式／文の折りたたみ表示
        public const int SI_EXSPEC_ST_STATUS_BAR = 18900;                                    // ステータスバー
        public const int SI_EXSPEC_ST_INPUT_OPERATION = 19000;                               // 入力時の補助機能
        public const int SI_EXSPEC_ST_SCROLL = 19100;                                        // スクロール
        public const int SI_EXSPEC_ST_SPLIT_WINDOW = 19200;                                  // スプリットウィンドウ
        public const int SI_EXSPEC_ST_DRAG_DROP = 19300;                                     // ＳＴプログラム文字列のドラッグ＆ドロップ
        public const int SI_EXSPEC_ST_TOOLTIP = 19400;                                       // キーワード補完時のポップアップ表示
        public const int SI_EXSPEC_ST_CANDIDATE = 19500;                                     // 入力補完
        public const int SI_EXSPEC_ST_MENU = 19600;                                          // 右クリックメニュー以外のSTで使用できるメニュー
        public const int SI_EXSPEC_ST_EDIT = 19700;                                          // ＳＴ編集
        public const int SI_EXSPEC_ST_LABEL_RESISTOR = 19800;                                // ＳＴエディタからのラベル／デバイス登録機能
        public const int SI_EXSPEC_ST_TEMPLATE = 19900;                                      // テンプレートから作成したＳＴプログラム
        public const int SI_EXSPEC_ST_FB_NAVI = 20000;                                       // ＦＢ仕様ナビゲーション機能
        public const int SI_EXSPEC_ST_SUFFIX = 20100;                                        // 接尾辞編集機能
        public const int SI_EXSPEC_ST_CROSSREFERENCE = 20200;                                // クロスリファレンス／簡易置換機能
        public const int SI_EXSPEC_ST_USEDEVICE_LIST = 20300;                                // 使用デバイス一覧
        public const int SI_EXSPEC_ST_SEARCH_REPLACE = 20400;                                // グローバル検索／グローバル置換機能
        public const int SI_EXSPEC_ST_JUMP = 20500;                                          // プログラム／式／文の開始・終了位置間のジャンプ および 抽象構文ツリー間のジャンプ
        public const int SI_EXSPEC_ST_BOOKMARK = 20600;                                      // ブックマーク
        public const int SI_EXSPEC_ST_AUTO_COMPILE = 20700;                                  // バックグラウンドコンパイル
        public const int SI_EXSPEC_ST_COMPILE = 20800;                                       // コンパイル結果表示機能
        public const int SI_EXSPEC_ST_COLOR_FONT = 20900;                                    // 色・フォント設定機能
        public const int SI_EXSPEC_ST_REF_WINDOW = 21000;                                    // 参照ウィンドウ
        public const int SI_EXSPEC_ST_PARTS_SELECT = 21100;                                  // プログラム中でのＧＸデバイス／ラベル挿入方法
        public const int SI_EXSPEC_ST_HELP = 21200;                                          // プログラム文法の自動挿入／ヘルプ競合対応機能
        public const int SI_EXSPEC_ST_COMPILE_RES_VIEW = 21300;                              // コンパイル結果の表示対応
        public const int SI_EXSPEC_ST_LABEL_VIEW_FORMAT = 21400;                             // ラベルビュー表示形式（ＰＷＳ→ＧＸ２）
        public const int SI_EXSPEC_ST_ZOOM = 21500;                                          // ズーム機能
        public const int SI_EXSPEC_ST_VERIFY = 21600;                                        // 検証機能
        public const int SI_EXSPEC_ST_MONITOR_START_STOP = 21700;                           // モニタ動作の仕様
        public const int SI_EXSPEC_ST_MONITOR_VIEW = 21800;                                  // モニタ表示制御
        public const int SI_EXSPEC_ST_PRESENT_VALUE_VIEW_FORMAT = 21900;                     // 現在値表示形式（ＰＷＳ→ＧＸ２）
        public const int SI_EXSPEC_ST_WATCH_REG = 22000;                                     // ウォッチ登録機能
        public const int SI_EXSPEC_ST_PRESENT_VALUE_CHANGE = 22100;                          // 現在値変更機能
        public const int SI_EXSPEC_ST_BATCH_COMMENT = 22200;                                 // 一括コメント表示機能
        public const int SI_EXSPEC_ST_OPTION = 22300;                                        // オプション設定制御
        public const int SI_EXSPEC_ST_INLINE_ST = 22400;                                     // インラインストラクチャードテキスト（従来は無かった機能）

        public const int SI_EXSPEC_PARTS_SELECT_DIR = 22500;                                 // ＧＸデバイスの挿入仕様（ＧＸ設計共通仕様）：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_PARTS_SELECT_WINDOW = 22600;                              // ＧＸデバイスの挿入ウィンドウ
        public const int SI_EXSPEC_PARTS_SELECT_CLASSIFY = 22700;                            // 部品分けで表示するデバイス
        public const int SI_EXSPEC_PARTS_SELECT_UNIT_PARTS_AUTO_REG = 22800;                 // ユニット部品の自動登録を維持する機能

        /// <summary>
        /// The next runs keep the plain hundred step: DEVCMNT spans 22900 to 23600 with eight
        /// constants, DEVMEM spans 23700 to 24800 with twelve, and DEVINIT_VALUE spans 24900 to
        /// 25000 with two.
        /// </summary>
        public const int SI_EXSPEC_DEVCMNT_DIR = 22900;                                      // デバイスコメントの仕様（ＧＸ設計共通仕様）：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_DEVCMNT_EDITOR = 23000;                                   // デバイスコメント＆デバイスメモリエディタ共通仕様
        public const int SI_EXSPEC_DEVCMNT_UNUSED_COMMENT_DELETE = 23100;                    // 未使用デバイスコメント削除機能
        public const int SI_EXSPEC_DEVCMNT_ALL_CLEAR = 23200;                                // 未使用を含めた全コメント消去機能
        public const int SI_EXSPEC_DEVCMNT_EDIT = 23300;                                     // デバイスコメント編集
        public const int SI_EXSPEC_DEVCMNT_IMPORT_EXPORT = 23400;                            // デバイスコメントのインポート＆エクスポート
        public const int SI_EXSPEC_DEVCMNT_MULTI_COMMENT = 23500;                            // デバイスコメントの多言語コメント保持対応
        public const int SI_EXSPEC_DEVCMNT_VERIFY_RES = 23600;                               // デバイスコメント検証結果

        public const int SI_EXSPEC_DEVMEM_DIR = 23700;                                       // デバイスメモリエディタの動作仕様（ＧＸ設計共通仕様）：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_DEVMEM_SETTING = 23800;                                   // デバイスメモリの領域設定
        public const int SI_EXSPEC_DEVMEM_FILL = 23900;                                      // デバイスメモリの値を一括設定機能
        public const int SI_EXSPEC_DEVMEM_INPUT_ASCII = 24000;                               // 入力方式が「ＡＳＣＩＩ」の場合
        public const int SI_EXSPEC_DEVMEM_SEARCH_REPLACE = 24100;                            // 検索＆置換機能
        public const int SI_EXSPEC_DEVMEM_COPY_PASTE_TO_EXCEL = 24200;                       // デバイスメモリのＸＬＳ形式コピーのデータ形式
        public const int SI_EXSPEC_DEVMEM_EDITOR_SETTING = 24300;                            // デバイスメモリの編集機能全般
        public const int SI_EXSPEC_DEVMEM_PLC_UPLOAD_DOWNLOAD = 24400;                       // デバイスメモリのＰＬＣアップロード／ダウンロード機能
        public const int SI_EXSPEC_DEVMEM_IMPORT_EXPORT = 24500;                             // デバイスメモリのインポート＆エクスポート機能
        public const int SI_EXSPEC_DEVMEM_VERIFY_RES = 24600;                                // デバイスメモリの検証結果仕様
        public const int SI_EXSPEC_DEVMEM_VIEW_RES_INVESTIGATION = 24700;                    // 検証結果の表示対応
        public const int SI_EXSPEC_DEVMEM_QXBUS_DEVICE_LIST = 24800;                         // ＱＸバス対応のデバイス一覧（調査窓口）

        public const int SI_EXSPEC_DEVINIT_VALUE_DIR = 24900;                                // デバイス初期値の仕様（ＧＸ設計共通仕様）：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_DEVINIT_VALUE = 25000;                                    // デバイス初期値

        public const int SI_EXSPEC_SEARCH_REPLACE_DIR = 25100;                               // 検索＆置換機能の仕様（ＧＸ設計共通仕様）：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_SEARCH_REPLACE = 25200;                                   // 検索＆置換機能の共通仕様（ＬＤ／ＳＴ／コメント＆メモリ）
        public const int SI_EXSPEC_SEARCH_REPLACE_GLOBAL = 25300;                            // グローバル検索＆グローバル置換機能

        public const int SI_EXSPEC_CROSSREFERENCE_DIR = 25400;                               // デバイス使用状況（クロスリファレンス情報）機能（ＧＸ設計共通仕様）：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_CROSSREFERENCE = 25500;                                   // デバイス使用状況（クロスリファレンス情報）

        /// <summary>
        /// Short runs such as COMPILE (25600 to 25800) and CONNECT (25900 to 26100) still follow
        /// the pattern of a _DIR value and then hundreds. A run's size is simply the count of
        /// constants before the next _DIR value.
        /// </summary>
        public const int SI_EXSPEC_COMPILE_DIR = 25600;                                      // コンパイル機能の仕様（ＧＸ設計共通仕様）：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_COMPILE = 25700;                                          // コンパイル
        public const int SI_EXSPEC_COMPILE_ONLINE_CHANGE = 25800;                            // コンパイル（オンライン編集用）

        public const int SI_EXSPEC_CONNECT_DIR = 25900;                                      // 接続機能（オンライン接続）の仕様（ＧＸ設計共通仕様）：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_CONNECT_SETTING = 26000;                                  // 接続設定ウィンドウ
        public const int SI_EXSPEC_CONNECT_ROUTE_LIST = 26100;                               // 接続経路一覧表（二重化対応要求仕様書）

        /// <summary>
        /// The ONLINE run covers 26200 to 26900 and holds thirty-two constants including its
        /// children. It is the only place where numbering nests down to the units digit under a
        /// tens-level branch.
        /// </summary>
        public const int SI_EXSPEC_ONLINE_DIR = 26200;                                       // GX Works3オンラインPLC操作共通仕様：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_ONLINE_PLC_UPLOAD_DOWNLOAD = 26300;                       // PLCアップロード／ダウンロード
        /// <summary>
        /// Children of SI_EXSPEC_ONLINE_PLC_UPLOAD_DOWNLOAD at 26300 use a single-step layer of
        /// twelve entries, 26301 to 26312. The last two digits give the child index: 26312 % 100 is
        /// 12, and 26312 / 100 is 263, the parent's hundred.
        /// </summary>
        public const int SI_EXSPEC_ONLINE_PLC_UPLOAD_DOWNLOAD_DISPLAY_SDMEMCARD = 26301;     // PLCアップロード／ダウンロード＞SDメモリカードの表示制御
        public const int SI_EXSPEC_ONLINE_PLC_UPLOAD_DOWNLOAD_DISPLAY_PROGRAM = 26302;       // PLCアップロード／ダウンロード＞プログラムの表示制御
        public const int SI_EXSPEC_ONLINE_PLC_UPLOAD_DOWNLOAD_DISPLAY_NETWORK = 26303;       // PLCアップロード／ダウンロード＞ネットワークパラメータ
        public const int SI_EXSPEC_ONLINE_PLC_UPLOAD_DOWNLOAD_SELECT_FAVORITE = 26304;       // PLCアップロード／ダウンロード＞接続先選択（「最近使用した接続先から選択」機能追加）
        public const int SI_EXSPEC_ONLINE_PLC_UPLOAD_DOWNLOAD_DISPLAY_FILEREGISTER = 26305;  // PLCアップロード／ダウンロード＞ファイルレジスタの表示制御
        public const int SI_EXSPEC_ONLINE_PLC_UPLOAD_DOWNLOAD_DISPLAY_LOCALDEVICE = 26306;   // PLCアップロード／ダウンロード＞ローカルデバイスの表示制御
        public const int SI_EXSPEC_ONLINE_PLC_UPLOAD_DOWNLOAD_DISPLAY_DEVPOINT_SD = 26307;   // PLCアップロード／ダウンロード＞SDデバイスメモリ点数の表示制御
        public const int SI_EXSPEC_ONLINE_PLC_UPLOAD_DOWNLOAD_DISPLAY_DEVPOINT_SM = 26308;   // PLCアップロード／ダウンロード＞SMデバイスメモリ点数の表示制御
        public const int SI_EXSPEC_ONLINE_PLC_UPLOAD_DOWNLOAD_DISPLAY_DEVPOINT_Z = 26309;    // PLCアップロード／ダウンロード＞インデックスレジスタ点数の表示制御
        public const int SI_EXSPEC_ONLINE_PLC_UPLOAD_DOWNLOAD_SUPPORT_BOOTRUN = 26310;       // PLCアップロード／ダウンロード＞ブートランの対応
        public const int SI_EXSPEC_ONLINE_PLC_UPLOAD_DOWNLOAD_DISPLAY_LINKDEVICE = 26311;    // PLCアップロード／ダウンロード＞CC-Linkリモートレジスタ点数の表示制御
        public const int SI_EXSPEC_ONLINE_PLC_UPLOAD_DOWNLOAD_CHECK_CPUTYPE_DIFFERENT = 26312;// PLCアップロード／ダウンロード＞CPUタイプ違い確認
        public const int SI_EXSPEC_ONLINE_PLC_DATA_DELETE = 26400;                           // PLCデータ消去
        public const int SI_EXSPEC_ONLINE_PLC_COMMON_OPERATION = 26500;                      // PLC運用時共通操作
        /// <summary>
        /// Under SI_EXSPEC_ONLINE_PLC_COMMON_OPERATION at 26500, the numbers nest two levels deep.
        /// The tens digit picks a branch (26510, 26520, 26530) and the units digit picks a leaf
        /// within it. For 26532: 26532 / 100 is 265 for the operation row, (26532 / 10) % 10 is 3
        /// for the 26530 branch, and 26532 % 10 is 2 for its second leaf.
        /// </summary>
        public const int SI_EXSPEC_ONLINE_PLC_COMMON_OPERATION_CPUMEMORY = 26510;            // PLC運用時共通操作＞CPUメモリ
        public const int SI_EXSPEC_ONLINE_PLC_COMMON_OPERATION_CPUMEMORY_DISPLAY_SDMEMORYCARD = 26511;    // PLC運用時共通操作＞CPUメモリ＞SDメモリカードの表示制御
        public const int SI_EXSPEC_ONLINE_PLC_COMMON_OPERATION_CPUMEMORY_DISPLAY_FILEREGISTER = 26512;    // PLC運用時共通操作＞CPUメモリ＞ファイルレジスタの表示制御
        /// <summary>
        /// This layout allows at most nine branches (10 to 90) per hundred and nine leaves (1 to 9)
        /// per branch. A tenth leaf under 26510 would have to be 26520, which already belongs to
        /// SI_EXSPEC_ONLINE_PLC_COMMON_OPERATION_USERDATA.
        /// </summary>
        public const int SI_EXSPEC_ONLINE_PLC_COMMON_OPERATION_NO_SUPPORT_FILEREGISTER = 26513;           // PLC運用時共通操作＞CPUメモリ＞FXCPUでファイルレジスタが無い場合の領域種別制御
        public const int SI_EXSPEC_ONLINE_PLC_COMMON_OPERATION_USERDATA = 26520;             // PLC運用時共通操作＞ユーザーデータ
        public const int SI_EXSPEC_ONLINE_PLC_COMMON_OPERATION_USERDATA_DISPLAY_SDMEMCARD = 26521;  // PLC運用時共通操作＞ユーザーデータ＞SDメモリカードの表示制御
        public const int SI_EXSPEC_ONLINE_PLC_COMMON_OPERATION_USERDATA_DISPLAY_PROGRAM = 26522;    // PLC運用時共通操作＞ユーザーデータ＞プログラムの表示制御
        /// <summary>
        /// The branch at 26530 has four leaves, 26531 through 26534, the most of any branch under
        /// 26500; 26510 has three and 26520 has two.
        /// </summary>
        public const int SI_EXSPEC_ONLINE_PLC_COMMON_OPERATION_REMOTE = 26530;               // PLC運用時共通操作＞リモート操作
        public const int SI_EXSPEC_ONLINE_PLC_COMMON_OPERATION_REMOTE_DISPLAY_PANEL = 26531;     // PLC運用時共通操作＞リモート操作＞リモート操作パネルの表示制御
        public const int SI_EXSPEC_ONLINE_PLC_COMMON_OPERATION_REMOTE_EXEC_TARGET = 26532;   // PLC運用時共通操作＞リモート操作＞リモート操作サポートタイプコード
        public const int SI_EXSPEC_ONLINE_PLC_COMMON_OPERATION_REMOTE_MOVEMENT_IN_RUN = 26533;// PLC運用時共通操作＞リモート操作＞リモート操作の実行状況による仕様差
        public const int SI_EXSPEC_ONLINE_PLC_COMMON_OPERATION_REMOTE_ENABLE_PAUSE = 26534;  // PLC運用時共通操作＞リモート操作＞リモート操作の一時停止の制御
        public const int SI_EXSPEC_ONLINE_PLC_VERIFY = 26600;                                // PLC検証機能
        public const int SI_EXSPEC_ONLINE_VIEW_MESSEGE_INVESTIGATION = 26700;                // 表示ﾒｯｾｰｼﾞ（調査窓口）
        public const int SI_EXSPEC_ONLINE_CLOCK_SETTING_MESSEGE_INVESTIGATION = 26800;       // 時刻設定メッセージ（調査窓口）
        public const int SI_EXSPEC_ONLINE_DATA_OPERATION_VIEW_CANGE_POINT = 26900;           // 表示メッセージ（変更箇所）（調査窓口）

        public const int SI_EXSPEC_MONITOR_DIR = 27000;                                      // GX Works3オンラインモニタリング共通仕様：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_MONITOR = 27100;                                          // モニタリング
        /// <summary>
        /// Within SI_EXSPEC_MONITOR at 27100, the branch 27110 has no leaves, 27120 has one leaf at
        /// 27121, and 27130 has five leaves, 27131 to 27135. A branch may therefore stand alone,
        /// and leaf counts differ from branch to branch.
        /// </summary>
        public const int SI_EXSPEC_OFFLINE_MONITOR = 27110;                                  // オフラインモニタ
        public const int SI_EXSPEC_MONITOR_STATUS_DUPLEX_BUTTON_VISIBLE = 27120;             // モニタ＞モニタ開始・モニタ停止・一致検出のボタン表示/非表示
        public const int SI_EXSPEC_MONITOR_STATUS_GET_DUAL_SYSTEM_INFO = 27121;              // モニタ＞二重化情報取得
        public const int SI_EXSPEC_MONITOR_BUFFERMONITOR = 27130;                            // バッファメモリモニタ
        public const int SI_EXSPEC_MONITOR_BUFFERMONITOR_DISPLAY_PROGRAM = 27131;            // バッファメモリモニタ＞プログラムの表示制御
        public const int SI_EXSPEC_MONITOR_BUFFERMONITOR_DISPLAY_DEVICECOMMENT_COMBO = 27132; // バッファメモリモニタ＞デバイスコメント切換コンボの表示制御
        public const int SI_EXSPEC_MONITOR_BUFFERMONITOR_GET_DEVICECOMMENT = 27133;          // バッファメモリモニタ＞デバイスコメントの取得
        public const int SI_EXSPEC_MONITOR_BUFFERMONITOR_EVENT_DEVICECOMMENT = 27134;        // バッファメモリモニタ＞モニタ中の操作制御、デバイスコメント切換
        public const int SI_EXSPEC_MONITOR_BUFFERMONITOR_UNUSABLE_DEVICE_MESSAGE = 27135;    // バッファメモリモニタ＞使用不可デバイス指定時のメッセージ
        public const int SI_EXSPEC_BATCH_MON_INVESTIGATION = 27200;                          // 一括モニタ登録方法（調査窓口）

        public const int SI_EXSPEC_WATCH_DIR = 27300;                                        // ウォッチ（システムモニタの機能内容）：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_WATCH = 27400;                                            // ウォッチ
        /// <summary>
        /// SI_EXSPEC_WATCH_DISPLAY_DEVPOINT_Z uses the units layer directly under 27400 with no
        /// tens branch, as SI_EXSPEC_EVENT_HISTORY_DISPLAY_DIAGTITLE does at 27801. A tens digit of
        /// 0 therefore means no branch, not a branch numbered zero.
        /// </summary>
        public const int SI_EXSPEC_WATCH_DISPLAY_DEVPOINT_Z = 27401;                         // ウォッチ＞インデックスレジスタ点数の表示制御
        public const int SI_EXSPEC_DIAGNOSE_DIR = 27500;                                     // システムモニタ：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_DIAGNOSE = 27600;                                         // システムモニタ
        /// <summary>
        /// Under SI_EXSPEC_DIAGNOSE at 27600, tens-level branches start at 27610, 27620 and 27630,
        /// and each has leaves. By the digit rule, 27632 is the second leaf value in the 27630
        /// branch.
        /// </summary>
        public const int SI_EXSPEC_DIAGNOSE_ETHERNET = 27610;                                // システムモニタ＞ＥＴＨＥＲＮＥＴ構成図
        public const int SI_EXSPEC_DIAGNOSE_ETHERNET_DISPLAY_CPU = 27611;                    // システムモニタ＞ＥＴＨＥＲＮＥＴ構成図＞CPUユニットの表示制御
        public const int SI_EXSPEC_DIAGNOSE_UNIT = 27620;                                    // システムモニタ＞ユニット診断
        public const int SI_EXSPEC_DIAGNOSE_UNIT_CPUTYPE_STRING = 27621;                     // システムモニタ＞ユニット診断::「CPUタイプ」表示制御
        public const int SI_EXSPEC_DIAGNOSE_SYSMON = 27630;                                  // システムモニタ＞シーケンサ二重化ユニット情報
        public const int SI_EXSPEC_DIAGNOSE_SYSMON_DISPLAY_CPU = 27631;                      // システムモニタ＞シーケンサ二重化ユニット情報＞CPUユニットの表示制御
        public const int SI_EXSPEC_DIAGNOSE_CCIEF = 27632;                                   // システムモニタ＞CCIEFマスタ局情報

        public const int SI_EXSPEC_EVENT_HISTORY_DIR = 27700;                                // イベント履歴：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_EVENT_HISTORY = 27800;                                    // イベント履歴
        public const int SI_EXSPEC_EVENT_HISTORY_DISPLAY_DIAGTITLE = 27801;                  // イベント履歴＞診断名・試験名の表示制御
        /// <summary>
        /// SI_EXSPEC_LOG_FUNC at 27900 and SI_EXSPEC_LOG at 28000 fall in the event-history run by
        /// value, because the next _DIR constant is SI_EXSPEC_TEL_DIR at 28100.
        /// </summary>
        public const int SI_EXSPEC_LOG_FUNC = 27900;                                         // ログ機能
        public const int SI_EXSPEC_LOG = 28000;                                              // ログ

        public const int SI_EXSPEC_TEL_DIR = 28100;                                          // データテレメータ機能（ＧｘｗＷｏｒｋｐｌｕｓ仕様）：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_TEL = 28200;                                              // データテレメータ

        /// <summary>
        /// SI_EXSPEC_CONFIG_DIR at 28300 is immediately followed by another _DIR value,
        /// SI_EXSPEC_PRINT_DIR at 28400, so its run holds no other constant. The print run then
        /// holds twenty-three constants, up to 30600.
        /// </summary>
        public const int SI_EXSPEC_CONFIG_DIR = 28300;                                       // ＧＸ　Ｗｏｒｋｓ３共通機能：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_PRINT_DIR = 28400;                                        // 印刷機能：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_PRINT_COMMON = 28500;                                     // 印刷機能操作
        public const int SI_EXSPEC_PRINT_PREVIEW = 28600;                                    // 印刷プレビュー
        public const int SI_EXSPEC_PRINT_COVER = 28700;                                      // 素材集／図面集印刷のカバーページ
        public const int SI_EXSPEC_PRINT_LD = 28800;                                         // ＬＤ印刷
        public const int SI_EXSPEC_PRINT_ST = 28900;                                         // ＳＴ印刷
        public const int SI_EXSPEC_PRINT_PLC_PARAM = 29000;                                  // ＰＬＣパラメータ印刷
        public const int SI_EXSPEC_PRINT_NET_PARAM = 29100;                                  // ＮＷパラメータ印刷
        public const int SI_EXSPEC_PRINT_INTELLI_UNIT = 29200;                               // インテリ機能ユニットパラメータ印刷
        public const int SI_EXSPEC_PRINT_LABEL = 29300;                                      // ラベル印刷
        public const int SI_EXSPEC_PRINT_FB_FUN = 29400;                                     // ファンクションブロック／ファンクション印刷
        public const int SI_EXSPEC_PRINT_SFC = 29500;                                        // ＳＦＣ印刷
        public const int SI_EXSPEC_PRINT_DEVCMNT = 29600;                                    // デバイスコメント印刷
        public const int SI_EXSPEC_PRINT_DEVMEM = 29700;                                     // デバイスメモリ印刷
        public const int SI_EXSPEC_PRINT_INITDEV = 29800;                                    // デバイス初期値印刷
        public const int SI_EXSPEC_PRINT_CROSSREFRENCE = 29900;                              // クロスリファレンス印刷
        public const int SI_EXSPEC_PRINT_USEDEV_LIST = 30000;                                // 使用デバイス一覧表印刷
        public const int SI_EXSPEC_PRINT_TCVALUE = 30100;                                    // タイマ／カウンタ現在値印刷
        public const int SI_EXSPEC_PRINT_STATEMENT_NOTE = 30200;                             // ステートメントノート印刷
        public const int SI_EXSPEC_PRINT_PROJECT_LIST = 30300;                               // プロジェクト一覧印刷
        public const int SI_EXSPEC_PRINT_PRODUCT_LIST = 30400;                               // 製品一覧印刷
        public const int SI_EXSPEC_PRINT_SYSTEM = 30500;                                     // システム箇条書き印刷
        public const int SI_EXSPEC_PRINT_VERIFY = 30600;                                     // 検証結果印刷

        public const int SI_EXSPEC_HELP_DIR = 30700;                                         // ヘルプ：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_HELP = 30800;                                             // ヘルプ

        public const int SI_EXSPEC_TOOL_DIR = 30900;                                         // ツール：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_TOOL_OPTION_SETTING_X = 31000;                            // メニュー「ツール」＞「オプション」（Ｘ用）、メニュー「デバッグ」＞「オプション」（Ｘ用）        【試験環境準備で試験実施】
        public const int SI_EXSPEC_TOOL_OPTION_SETTING_W = 31100;                            // メニュー「ツール」＞「オプション」（Ｗ用）、メニュー「デバッグ」＞「オプション」（Ｗ用）        【試験環境準備で試験実施】
        public const int SI_EXSPEC_TOOL_MEMCARD_RW = 31200;                                  // メモリカードの入出力（ＳＤ／Ｆｌａｓｈカードリード／ライト）
        public const int SI_EXSPEC_TOOL_MEM_CALC = 31300;                                    // 使用メモリ計算
        public const int SI_EXSPEC_TOOL_PROG_CHECK = 31400;                                  // ＲＯＭ ／ ＲＡＭチェック
        public const int SI_EXSPEC_TOOL_PARAM_CHECK = 31500;                                 // パラメータ検証
        public const int SI_EXSPEC_TOOL_PARAM_CHECK_LIST = 31600;                            // パラメータ一覧情報（製品比較）                        【試験対象外】
        public const int SI_EXSPEC_TOOL_PARAM_CLEAR = 31700;                                 // パラメータ領域のクリア／デフォルト値書き込み
        public const int SI_EXSPEC_TOOL_PARAM_SET_DEFAULT = 31800;                           // パラメータ のデフォルト値書き込み
        /// <summary>
        /// No blank line separates this _DIR constant from the tool entries above it. Runs are
        /// defined by values and _DIR names, and blank lines in the source carry no meaning for the
        /// numbers.
        /// </summary>
        public const int SI_EXSPEC_KEY_CUSTOMIZE_DIR = 31900;                                // キーカスタマイズ機能（ＧｘｗＷｏｒｋｐｌｕｓ仕様）：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_KEY_CUSTOMIZE = 32000;                                    // メニューキーカスタマイズ機能
        public const int SI_EXSPEC_KEY_CUSTOMIZE_SHORTCUT = 32100;                           // ショートカットキーカスタマイズ機能
        public const int SI_EXSPEC_SIMPLEMOTION_DIR = 32200;                                 // シンプルモーション（ＧｘｗＷｏｒｋｐｌｕｓ仕様）：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_SIMPLEMOTION = 32300;                                     // シンプルモーション
        public const int SI_EXSPEC_EX_ID_CONSTRAINT_DIR = 32400;                             // 外部機器登録制約条件（ＧｘｗＷｏｒｋｐｌｕｓ仕様）：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_EX_ID_CONSTRAINT = 32500;                                 // 外部機器登録制約条件
        public const int SI_EXSPEC_EX_ID_CONSTRAINT_USER1 = 32600;                           // 外部機器登録制約条件（ＧｘｗＷｏｒｋｐｌｕｓ仕様）
        public const int SI_EXSPEC_IQ_COOP_DIR = 32700;                                      // iQ連携（ＧｘｗＷｏｒｋｐｌｕｓ仕様）：親項目（機能等の動作仕様）
        /// <summary>
        /// 32800 is the first value above 32767, the largest short. Keep these values in int,
        /// because an unchecked cast to short would turn 32800 into -32736, and every larger value
        /// here would wrap the same way.
        /// </summary>
        public const int SI_EXSPEC_IQ_NAVI_OPE = 32800;                                      // iQ連携起動時のナビゲーション
        public const int SI_EXSPEC_IQ_COOP = 32900;                                          // iQ連携
        /// <summary>
        /// 32950 is a half step after SI_EXSPEC_IQ_COOP at 32900 and before
        /// SI_EXSPEC_CONSTRAINT_DIR at 33000. Dividing by 100 gives 329, which groups it with
        /// 32900.
        /// </summary>
        public const int SI_EXSPEC_FBDLD_SUFFIX = 32950;                                     // FBDLDメタファイルの接尾辞抹消処理

        public const int SI_EXSPEC_CONSTRAINT_DIR = 33000;                                   // 制約事項（実装担当者向け文書）：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_CONSTRAINT = 33100;                                       // 制約事項

        public const int SI_EXSPEC_DIFFERENCE_GXW2_DIR = 33200;                              // ＧＸ　Ｗｏｒｋｓ２との差異（利用者向け文書）：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_DIFFERENCE_GXW2 = 33300;                                  // ＧＸ　Ｗｏｒｋｓ２との差異

        public const int SI_EXSPEC_TROUBLESHOOTING_DIR = 33400;                             // トラブルシューティング：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_TROUBLESHOOTING = 33500;                                 // トラブルシューティング

        public const int SI_EXSPEC_CONSIDERATION_DIR = 33600;                                // 考慮事項と考慮関連機能の機能別優先度表（機能群共通の考慮事項も含む）：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_CONSIDERATION = 33700;                                    // 考慮事項と考慮関連機能の機能別優先度表（機能群共通の考慮事項も含む）

        public const int SI_EXSPEC_OTHER_SECTION_DIR = 33800;                                // その他の工程（実装担当者向け文書）：親項目（機能等の動作仕様）
        public const int SI_EXSPEC_OTHER_SECTION = 33900;                                    // その他の工程（実装担当者向け文書）

        /// <summary>
        /// SI_EXSPEC_WORD at 34100 is the last plain hundred-step row, and the constants after it
        /// switch to child-style values.
        /// </summary>
        public const int SI_EXSPEC_WORD_DIR = 34000;                                         // （参考）ソフトウェア部品の定義
        public const int SI_EXSPEC_WORD = 34100;                                             // （参考）ソフトウェア部品の定義

        /// <summary>
        /// 34201 and 34202 use the child numbering of a 34200 parent, yet no constant here has the
        /// value 34200. Dividing either by 100 therefore yields 342, a hundred that names no row.
        /// 34202 is the largest value in the class.
        /// </summary>
        public const int SI_EXSPEC_DUPLEX_OPERATION_DIALOG_DISPLAY = 34201;                  // 二重化通信要求確認ダイアログ＝メッセージ表示時間
        /// <summary>
        /// With SI_EXSPEC_DOC at 1 and SI_LANGSPEC_DOC at 2, the document numbers are the only
        /// values below 100 among the SI_EXSPEC and SI_LANGSPEC names. The test value &lt; 100
        /// therefore separates a document number from a row number.
        /// </summary>
        public const int SI_EXSPEC_DUPLEX_OPERATION_NO_DUPLEX_MESSAGE = 34202;               // 二重化の相手局が無い場合のメッセージ表示

        // *************************************************************************
        // 言語仕様・行番号定義（ｴｸｽﾌﾟﾛｰﾗｰ用）
        // *************************************************************************

        // Ｄｏｃ２
        public const int SI_LANGSPEC_DOC = 2;                                                // doc-2

    }
}
