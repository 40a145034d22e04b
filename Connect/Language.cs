/*
 * Holds the settings screens' interface text as parallel string arrays, one field per label,
 * button or message. Every array has eight entries in the order of language_code: English,
 * Japanese, French, German, Chinese, Korean, Spanish, Russian. Position N of each array therefore
 * belongs to the same language. Adding or reordering a language means changing every array and the
 * enum together. Otherwise text shows in the wrong language, or a new enum value indexes past the
 * end of an array.
 */
namespace Connect
{
    /// <summary>
    /// Each array field is initialized per object, so every Language instance gets its own arrays,
    /// and changing an element in one instance leaves the others untouched.
    /// </summary>
    public class Language
    {
        /// <summary>
        /// Holds font family names rather than text. The Japanese, Chinese and Korean positions
        /// name their own fonts, while the other five share Segoe UI Symbol.
        /// </summary>
        public string[] font = new string[]
        {
            "Segoe UI Symbol",
            "MS UI Gothic",
            "Segoe UI Symbol",
            "Segoe UI Symbol",
            "微軟雅黒",
            "굴림",
            "Segoe UI Symbol",
            "Segoe UI Symbol"
        };
        public string[] settingForm = new string[]
        {
            "Settings",
            "接続設定",
            "Cadre",
            "Einstellung",
            "设定",
            "설정",
            "Ajustes",
            "Настр."
        };
        public string[] selectHost = new string[]
        {
            "Host selection",
            "ホストの選択",
            "Sélection de l'hôte",
            "Host-Auswahl",
            "主机选择",
            "호스트 선택",
            "Selección de host",
            "Выбор хоста"
        };
        public string[] delete = new string[]
        {
            "Delete",
            "削除",
            "Efface",
            "löschen",
            "删除",
            "삭제",
            "Eliminar",
            "Удалить"
        };
        public string[] hostSetting = new string[]
        {
            "Host settings",
            "ホストの設定",
            "Paramètres de l'hôte",
            "Host-Einstellungen",
            "主机设定",
            "호스트 설정",
            "Configuración del host",
            "Настройки хоста"
        };
        /// <summary>
        /// One label covers both adding a new host entry and changing an existing one, and every
        /// translation keeps both verbs around the slash.
        /// </summary>
        public string[] add = new string[]
        {
            "Add/Change",
            "追加/変更",
            "Ajoute/Changer",
            "hinzufügen/Ändern",
            "追加/改变",
            "추가/변경",
            "Agregar/Cambiar",
            "Добавить/Изменение"
        };
        public string[] settingName = new string[]
        {
            "Label name",
            "設定名",
            "Nom de l'étiquette",
            "Kennsatznamen",
            "标签名称",
            "라벨 이름",
            "Nombre etiqueta",
            "Имя метки"
        };
        public string[] basic = new string[]
        {
            "Basic",
            "基本",
            "De base",
            "Regulär",
            "基本",
            "기본",
            "Básico",
            "Основное"
        };
        public string[] ditails = new string[]
        {
            "Details",
            "詳細",
            "Détails",
            "Details",
            "详情",
            "세부정보",
            "Detalles",
            "Подробно"
        };

        /// <summary>
        /// Unlike most labels, each entry ends with a colon and a space, so it reads as a prefix to
        /// the value shown after it. The English and German positions carry the same English
        /// wording.
        /// </summary>
        public string[] address = new string[]
        {
            "Host Name (Address): ",
            "ホスト名 (アドレス): ",
            "Nom ID (Addresse): ",
            "Host Name (Address): ",
            "识别名 (地址): ",
            "식별명 (Address): ",
            "Nom. host (Direcc.): ",
            "Имя узла (Адрес): "
        };


        public string[] port = new string[]
        {
            "Port number",
            "ポート番号",
            "Numèro de port",
            "Port Nummer",
            "端口号",
            "포트번호",
            "Nº puerto",
            "Номер порта"
        };
        public string[] encryption = new string[]
        {
            "Encryption",
            "暗号化",
            "Chiffrement",
            "Verschlüsselung",
            "加密",
            "암호화",
            "Encriptación",
            "Шифрование"
        };
        /// <summary>
        /// Together with explict below, gives the display text for the two ftp_encryption choices,
        /// none and explicit.
        /// </summary>
        public string[] none = new string[]
        {
            "Encryption None",
            "暗号化無し",
            "Aucun",
            "Kein",
            "没有",
            "없음",
            "Ninguno",
            "Нет"
        };
        public string[] explict = new string[]
        {
            "Explicit encryption",
            "明示的な暗号化(explicit)",
            "Chiffrement explicite",
            "Explizite Verschlüsselung",
            "显式加密",
            "명시적 암호화",
            "Cifrado explícito",
            "Явное шифрование"
        };
        public string[] name = new string[]
        {
            "User name",
            "ユーザー名",
            "Nom d'utilisateur",
            "Anwendername",
            "用户名",
            "사용자 이름",
            "Nombre de usuario",
            "Имя пользователя"
        };
        public string[] pass = new string[]
        {
            "Pass word",
            "パスワード",
            "Mot passe",
            "Kenncode",
            "密码",
            "암호",
            "Contraseña",
            "Пароль"
        };
        public string[] local = new string[]
        {
            "PC folder",
            "PCフォルダ",
            "Le dossier de PC",
            "PC-Ordner",
            "PC文件夹",
            "PC 폴더",
            "Carpeta PC",
            "Папка ПК"
        };
        public string[] host = new string[]
        {
            "Host’s default folder",
            "ホストの初期フォルダ",
            "Dossier par défaut de l'hôte",
            "Host-Standardordner",
            "主机的缺省文件夹",
            "호스트 기본폴더",
            "Carpeta predeterminada host",
            "Папка хоста по умолчанию"
        };
        public string[] selectFolder = new string[]
        {
            "Select Forder",
            "フォルダ選択",
            "Sélectione répertoire",
            "Ordner auswählen",
            "文件夹选择",
            "폴더 선택",
            "Seleccionar carpeta",
            "Выберите папку"
        };
        public string[] passive = new string[]
        {
            "Passive mode",
            "パッシブモード",
            "Mode passif",
            "Passivmodus",
            "被动模式",
            "수동 모드",
            "Modo pasivo",
            "Пассивный режим"
        };
        /// <summary>
        /// The first two entries share one line but are still separate elements, so this array has
        /// eight entries like the others; positions 0 and 1 are both "On".
        /// </summary>
        public string[] on = new string[]
        {
            "On", "On",
            "On",
            "An",
            "On",
            "On",
            "On",
            "ВКЛ."
        };
        public string[] off = new string[]
        {
            "Off",
            "Off",
            "Off",
            "Aus",
            "Off",
            "Off",
            "Off",
            "ВЫКЛ."
        };
        public string[] charaCode = new string[]
        {
            "Character encoding",
            "文字コードの設定",
            "Encodage de caractères",
            "Zeichenkodierung",
            "字符编码",
            "문자 인코딩",
            "Codificación de caracteres",
            "Кодировка символов"
        };
        public string[] timeZone = new string[]
        {
            "Time zone",
            "タイムゾーン",
            "Fuseau horaire",
            "Zeitzone",
            "时区",
            "시간대",
            "Zona horaria",
            "Часовой пояс"
        };
        public string[] timeOut = new string[]
        {
            "Communication timeout",
            "通信タイムアウト",
            "Délai de communication",
            "Kommunikations-Timeout",
            "通信超时",
            "통신 시간 초과",
            "Tiempo de espera comunicación",
            "Время ожидания связи"
        };
        public string[] logOutput = new string[]
        {
            "Export logs",
            "ログの出力",
            "Exporter journaux",
            "Logs exportieren",
            "导出记录",
            "로그 내보내기",
            "Exportar registros",
            "Экспорт журналов"
        };
        /// <summary>
        /// A unit suffix meant to follow a number, such as the timeout value; it is not a full
        /// sentence in any language.
        /// </summary>
        public string[] sec = new string[]
        {
            "Sec",
             "秒",
             "Seconde",
             "Sek",
             "秒",
             "초",
             "S",
             "с"
        };
        public string[] cancel = new string[]
        {
            "Cancel",
            "キャンセル",
            "Annule",
            "abbrechen",
            "取消",
            "취소",
            "Cancelar",
            "Отмена"
        };

        /// <summary>
        /// The entry is identical in every language, but it is kept as an eight-entry array so that
        /// it is looked up the same way as the rest.
        /// </summary>
        public string[] ok = new string[]
        {
            "OK",
            "OK",
            "OK",
            "OK",
            "OK",
            "OK",
            "OK",
            "OK"
        };

        /*　メッセージ　*/
        public string[] msg_settingname = new string[]
        {
            "Enter a label name..",
            "設定名を入力してください。",
            "Entrez un nom d'étiquette.",
            "Einen Kennsatznamen eingeben.",
            "请输入标签名称。",
            "라벨 이름을 입력하십시오.",
            "Escriba el nombre de etiqueta.",
            "Введите имя метки."
        };
        /// <summary>
        /// Most entries contain a \n escape, which splits the message over two lines wherever it is
        /// displayed. The Japanese entry has none and stays on one line.
        /// </summary>
        public string[] msg_overregistation = new string[]
        {
            "Maximum registrations exceeded. \nDelete.",
            "登録できる数を超えています。削除してください。",
            "Nombre maximal d'inscriptions dépassé. \nSupprimer.",
            "Maximale Registrierungen überschritten.\nBitte löschen.",
            "超出了最大登录数。\n请删除。",
            "최대 등록 수를 초과했습니다.\n삭제하십시오.",
            "Núm. máx. registros alcanzado. \nEliminar.",
            "Превышено максимальное количество регистраций.\nУдалить."
        };
         /// <summary>
         /// A short caption word, kept in the same eight-language order as the messages around it.
         /// </summary>
         public string[] check = new string[]
         {
            "Check",
            "確認",
            "Vérifier",
            "Überprüfen",
            "确认",
            "점검",
            "Comprobar",
            "Проверка"
         };

        /// <summary>
        /// Each entry begins with a space and has no subject. It is therefore only complete when
        /// text such as a file name is placed directly in front of it.
        /// </summary>
        public string[] msg_fileoverwrite = new string[]
        {
            " already exists.\nOverwrite?",
            " は既に存在します。\n上書きしますか？",
            " existe déjà.\nRemplacer ?",
            " existiert bereits.\nÜaberschreiben?",
            " 已经存在.\n是否覆盖?",
            " 는 이미 존재 합니다.\n 덮어쓰기를 하시겠습니까?",
            " ya existe.\n¿Desea reescribirlo?",
            " уже существует.\nПереписать?"
        };
        /*　メッセージ END　*/
    }
}
