/*
 * Resolves the package, on-device and server roots for asset bundles, audio, equipment and config,
 * and runs the startup asset check that decides which zip packages must be downloaded and which
 * packed bundles must be extracted. startCheckAsset either ends at once or starts
 * checkDownloadTxtDone, which waits for ResInfoManager's lists, reads assetDownload.txt into
 * configTabel, hashes the .assetbundle files in each folder and compares names and MD5 values with
 * the expected lists. Missing or changed content becomes zip handlers in zipDownloadList or
 * entries to extract from the package. Update then drives downloadAssetUpdate while assetState is
 * ASSET_DOWNLOAD_ZIP, and netStateChange and startDownloadZip move between downloading and waiting
 * by Const.currentNetState. G_DecompressHandler runs a G_ZipThread on a lowest-priority thread and
 * holds the progress and done flags.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using System.Threading;

public class G_AssetManager : MonoBehaviour {

	//文件夹前缀
	public static readonly string PREFIX = "jar:file://";
	public static readonly string PREFIX_z = "jar:file:/";
	//android内置对应的文件夹 真机
	private static readonly string LOCAL_ASSET_BASE_PATH = Application.dataPath.Replace("\\","/") + "!/assets/";

	/// <summary>
	/// Writable root for downloaded and extracted files, with backslashes turned into forward
	/// slashes like the package root.
	/// </summary>
	private static readonly string DOWNLOAD_ASSET_BASE_PATH = Application.persistentDataPath.Replace("\\","/");
	
	public const string ASSET_FORM = ".assetbundle";
	
	public bool isNeedDownLoad = false;
	private static G_AssetManager instance;

	/// <summary>
	/// Read once from the 'assetServer' config key when the class is first used; every *UrlRoot
	/// getter appends its folder to it directly, so any separator must already be part of the
	/// configured value.
	/// </summary>
	private static string SERVER_PATH = FileManager.getConfigInfoForKey("assetServer");
	
	/// <summary>
	/// Builds a root by plain concatenation: hasPrefix true and isLocal true gives PREFIX +
	/// dataPath + '!/assets/', the URL form for WWW; isLocal false gives the persistent root, which
	/// the System.IO scans use with hasPrefix false.
	/// </summary>
	public static string getRoot(bool hasPrefix,bool isLocal) {
		string path = string.Empty;
		if(hasPrefix) {
			path += PREFIX;
		}
		if(isLocal) {
			path += LOCAL_ASSET_BASE_PATH;
		} else {
			path += DOWNLOAD_ASSET_BASE_PATH;
		}
		return path;
	}
	/// <summary>
	/// The editor-named getters return source folders inside the package (Android/LevelAsset/,
	/// Android/EnemyAsset/); the other getters point into the writable root.
	/// </summary>
	public static string getEidtorSceneRoot(bool hasPrefix) {
		return getRoot(hasPrefix,true) + "Android/LevelAsset/";
	}
	/// <summary>
	/// isDownLoad picks the Download/ tree, which the zip checks scan; false picks the Local/ tree,
	/// which extraction from the package writes to.
	/// </summary>
	public static string getSceneRoot(bool hasPrefix,bool isDownLoad) {
		if(isDownLoad) {
			return getRoot(hasPrefix,false) + "Download/LevelAsset/";
		}
		return getRoot(hasPrefix,false) + "Local/LevelAsset/";
	}
	public static string getEidtorEnemyRoot(bool hasPrefix) {
		return getRoot(hasPrefix,true) + "Android/EnemyAsset/";
	}
	public static string getEnemyRoot(bool hasPrefix,bool isDownLoad) {
		if(isDownLoad) {
			return getRoot(hasPrefix,false) + "Download/EnemyAsset/";
		}
		return getRoot(hasPrefix,false) + "Local/EnemyAsset/";
	}
	public static string getEquipRoot(bool hasPrefix) {
		return getRoot(hasPrefix,false) + "Equip/";
	}
	public static string getAudioRoot(bool hasPrefix) {
		return getRoot(hasPrefix,false) + "Audio/";
	}
	public static string getConfigRoot(bool hasPrefix) {
		return getRoot(hasPrefix,false) + "Config/";
	}

	/// <summary>
	/// On the server, audio, bundles and config sit under an Android/ sub-folder, while equipment
	/// does not.
	/// </summary>
	public static string getEquipUrlRoot(){
		return (SERVER_PATH + "Equip/");
	}

	public static string getAudioUrlRoot() {
		return (SERVER_PATH + "Audio/Android/");
	}

	public static string getBundleUrlRoot() {
		return (SERVER_PATH + "Android/");
	}

	public static string getConfigUrlRoot() {
		return (SERVER_PATH + "Config/Android/");
	}
	
	/// <summary>
	/// Returns the component registered in Awake, or null before any Awake or after that instance
	/// is destroyed.
	/// </summary>
	public static G_AssetManager getInstance() {
		return instance;
	}
	
	
	/// <summary>
	/// 资源文件夹状态.
	/// </summary>
	/// <value>The state of the asset.</value>
	private int assetState;
	
	/// <summary>
	/// Values of assetState. Update acts only on ASSET_DOWNLOAD_ZIP; ASSET_WAIT_DOWNLOAD_ZIP is the
	/// paused form netStateChange toggles to and from; downloadAssetUpdate sets
	/// ASSET_DOWNLOAD_EQUIP_BACKGROUND once zips are done but ResourceManager still has queued
	/// resources.
	/// </summary>
	public const int ASSET_NONE 					= 0;
	public const int ASSET_INIT_CHECK_FILE			= 1;
	public const int ASSET_DECOMPRESS_LOACL			= 2;
	public const int ASSET_DOWNLOAD_EQUIP_BACKGROUND = 3;
	public const int ASSET_WAIT_DOWNLOAD_EQUIP		= 4;
	public const int ASSET_DOWNLOAD_ZIP				= 5;
	public const int ASSET_WAIT_DOWNLOAD_ZIP		= 6;
	
	void Awake ()
	{
		// The last instance to wake wins; OnDestroy clears the reference only if it still points
		// at itself, so destroying an older instance leaves a newer one registered.
		instance = this;

		assetState = ASSET_NONE;
	}
	
	void OnDestroy ()
	{
		if(this == instance) {
			instance = null;
		}
	}
	
	void Update ()
	{
		// Zip downloads advance only through this per-frame poll, so pausing works by moving
		// assetState off ASSET_DOWNLOAD_ZIP rather than by stopping the handlers.
		if(assetState == ASSET_DOWNLOAD_ZIP) {
			downloadAssetUpdate();
		}
	}
	
	/// <summary>
	/// Sets the state directly, with no check of the value or of pending downloads.
	/// </summary>
	public void setAssetState(int state) {
		assetState = state;
	}
	
	public void startCheckAsset(){
		
		assetState = ASSET_INIT_CHECK_FILE;
		
		G_BaseTabelHandler.getInstance().isStartLoading = true;
		if(null != G_InitLoadingPanel.getInstance()) {
			G_InitLoadingPanel.getInstance().setPromptInfo(Z_Tools.ui_chars_get("jieyazhongqingshaohou"));
		}

		// The full loading text is the prompt followed by every entry from
		// getLoadingBaseDataProgressText, joined with no separator.
		string progressText = string.Empty;
		progressText += Z_Tools.ui_chars_get("jieyazhongqingshaohou");
		List<string>loadList  = Z_Tools.getLoadingBaseDataProgressText();
		
		foreach ( string temp in loadList ) {
			progressText += temp;
		}
		if(null != G_InitLoadingPanel.getInstance()) {
			G_InitLoadingPanel.getInstance().SetAllLoadingText(progressText);
		}

		if(null != G_InitLoadingPanel.getInstance()){
			G_InitLoadingPanel.getInstance().setProgress(0); //做个假的进度条吸引玩家注意
		}

		// Without isNeedDownLoad the check ends right away: the state goes back to none and the main
		// menu is told that local data is ready at progress 50.
		if(isNeedDownLoad) {
			StartCoroutine(checkDownloadTxtDone());
			return;
		}
		assetState = ASSET_NONE;
		// isCheckLocalDataFinish is set only inside this guard, together with the main-menu
		// notification.
		if(null != MainMenuManager.getInstance()) {
			G_GameDataCentre.isCheckLocalDataFinish = true; //告诉主界面可以进行下一步检验数据了
			MainMenuManager.getInstance().initLocalDataFinish(50);
		}

		
		
	}
	
	
	/// <summary>
	/// Runs the whole check over many frames. Panel progress rises in fixed steps: 3.5 after the
	/// resource list, 1.5 after initDownloadFile, 1.5 for each of the eight folder scans, 1.5 after
	/// each of the four download comparison groups, after the zip queue is set up and after the
	/// extraction check, 26 in all; extraction adds 24 more, and the panel is set to 50 at the end
	/// either way.
	/// </summary>
	private IEnumerator checkDownloadTxtDone() {
		
		long lvTime = System.DateTime.Now.Ticks;
		float progress = 0;
		ResInfoManager.DownLoadTxt();
		// Polls once per frame, with no time limit, until ResInfoManager.state is 2; only then are
		// the lists initialised.
		while (ResInfoManager.state != 2)
        {
            yield return 1;
        }
		
		ResInfoManager.InitAllList();
		
		progress += 3.5f;
		
		if(null != G_InitLoadingPanel.getInstance()) {
			G_InitLoadingPanel.getInstance().setProgress(progress);
		}
		
		yield return 1;
		
		ResourceManager.getInstants().initDownloadFile();
		
		
		progress += 1.5f;
		if(null != G_InitLoadingPanel.getInstance()) {
			G_InitLoadingPanel.getInstance().setProgress(progress);
		}
		
		yield return 1;
		//需要下载的压缩包
		List<G_AssetInfo> needDownloadZip = new List<G_AssetInfo>();
		
		//已有下载文件的hash表
		List<ResInfo> alreadyDownloadFileName = new List<ResInfo>();
		
		List<FileInfo> alreadyDownloadFile = new List<FileInfo>();
		// getConfigTabel adds all its lines in one pass without yielding, so a non-zero Count here
		// means the table is complete.
		StartCoroutine(getConfigTabel());
		
		while(configTabel.Count == 0){
			yield return 1;
		}
		
		// sizeTabel and md5Tabel are keyed by the zip name without extension (e.g. 'sceneData1'),
		// while configTabel keys include '.zip'; the calls below use each form to match.
		Hashtable sizeTabel = getSizeTabel();
		Hashtable md5Tabel = getMd5Tabel();
		// m_isgetalready is the handshake with getAlreadyDownloadFileList: set true before
		// starting a scan and cleared by it when the scan ends, so scans sharing this flag must
		// run one at a time, as here.
		m_isgetalready = true;
		float addgress = 1.5f;
		// Each scan's share of progress is 1.5: whatever the wait loop does not add is added right
		// after it, so a scan always contributes exactly 1.5. Yielding a float only waits one
		// frame.
		float onetime = Time.deltaTime*15;
		StartCoroutine(getAlreadyDownloadFileList(getSceneRoot(false,true) + "Prefab/",alreadyDownloadFileName,alreadyDownloadFile));
		while(m_isgetalready)
		{
			yield return onetime;
			if(addgress > 0 && addgress - onetime > 0)
			{
				addgress -= onetime;
				progress += onetime;
				if(null != G_InitLoadingPanel.getInstance()) 
				{
					G_InitLoadingPanel.getInstance().setProgress(progress);
				}
			}
		}
		
		
		progress += addgress;
		
		if(null != G_InitLoadingPanel.getInstance()) {
			G_InitLoadingPanel.getInstance().setProgress(progress);
		}
		
		
		yield return 1;
		
		// sceneData1 and sceneData2 are matched against the Prefab scan; sceneData3 is matched
		// after the Textrue scan. Each call adds at most one entry, and the configTabel value
		// becomes the zip's decompress path.
		checkNeedDownload(ResInfoManager.sceneData1FileList,alreadyDownloadFileName,alreadyDownloadFile,needDownloadZip,"sceneData1.zip",configTabel["sceneData1.zip"].ToString(),(int)sizeTabel["sceneData1"],md5Tabel["sceneData1"].ToString());
		checkNeedDownload(ResInfoManager.sceneData2FileList,alreadyDownloadFileName,alreadyDownloadFile,needDownloadZip,"sceneData2.zip",configTabel["sceneData2.zip"].ToString(),(int)sizeTabel["sceneData2"],md5Tabel["sceneData2"].ToString());
	
	
		// Cleared after each group so the next folder's scan is not matched against files from
		// another folder.
		alreadyDownloadFileName.Clear();
		alreadyDownloadFile.Clear();
		
		progress += 1.5f;
		if(null != G_InitLoadingPanel.getInstance()) {
			G_InitLoadingPanel.getInstance().setProgress(progress);
		}
		
		yield return 1;
		m_isgetalready = true;
		addgress = 1.5f;
		StartCoroutine(getAlreadyDownloadFileList(getSceneRoot(false,true) + "Textrue/",alreadyDownloadFileName,alreadyDownloadFile));
		while(m_isgetalready)
		{
			yield return onetime;
			if(addgress > 0 && addgress - onetime > 0)
			{
				addgress -= onetime;
				progress += onetime;
				if(null != G_InitLoadingPanel.getInstance()) 
				{
					G_InitLoadingPanel.getInstance().setProgress(progress);
				}
			}
		}
		
		
		progress += addgress;
		
		if(null != G_InitLoadingPanel.getInstance()) {
			G_InitLoadingPanel.getInstance().setProgress(progress);
		}
		
		yield return 1;
		
		checkNeedDownload(ResInfoManager.sceneData3FileList,alreadyDownloadFileName,alreadyDownloadFile,needDownloadZip,"sceneData3.zip",configTabel["sceneData3.zip"].ToString(),(int)sizeTabel["sceneData3"],md5Tabel["sceneData3"].ToString());
		
		alreadyDownloadFileName.Clear();
		alreadyDownloadFile.Clear();
		
		progress += 1.5f;
		if(null != G_InitLoadingPanel.getInstance()) {
			G_InitLoadingPanel.getInstance().setProgress(progress);
		}
		
		yield return 1;
		m_isgetalready = true;
		addgress = 1.5f;
		StartCoroutine(getAlreadyDownloadFileList(getEnemyRoot(false,true) + "Prefab/",alreadyDownloadFileName,alreadyDownloadFile));
		while(m_isgetalready)
		{
			yield return onetime;
			if(addgress > 0 && addgress - onetime > 0)
			{
				addgress -= onetime;
				progress += onetime;
				if(null != G_InitLoadingPanel.getInstance()) 
				{
					G_InitLoadingPanel.getInstance().setProgress(progress);
				}
			}
		}
		
		
		progress += addgress;
		
		if(null != G_InitLoadingPanel.getInstance()) {
			G_InitLoadingPanel.getInstance().setProgress(progress);
		}
		
		yield return 1;
		checkNeedDownload(ResInfoManager.enemyData1FileList,alreadyDownloadFileName,alreadyDownloadFile,needDownloadZip,"enemyData1.zip",configTabel["enemyData1.zip"].ToString(),(int)sizeTabel["enemyData1"],md5Tabel["enemyData1"].ToString());
		checkNeedDownload(ResInfoManager.enemyData2FileList,alreadyDownloadFileName,alreadyDownloadFile,needDownloadZip,"enemyData2.zip",configTabel["enemyData2.zip"].ToString(),(int)sizeTabel["enemyData2"],md5Tabel["enemyData2"].ToString());
		
		alreadyDownloadFileName.Clear();
		alreadyDownloadFile.Clear();
		
		progress += 1.5f;
		if(null != G_InitLoadingPanel.getInstance()) {
			G_InitLoadingPanel.getInstance().setProgress(progress);
		}
		
		yield return 1;
		m_isgetalready = true;
		addgress = 1.5f;
		StartCoroutine(getAlreadyDownloadFileList(getEnemyRoot(false,true) + "Animation/",alreadyDownloadFileName,alreadyDownloadFile));
		while(m_isgetalready)
		{
			yield return onetime;
			if(addgress > 0 && addgress - onetime > 0)
			{
				addgress -= onetime;
				progress += onetime;
				if(null != G_InitLoadingPanel.getInstance()) 
				{
					G_InitLoadingPanel.getInstance().setProgress(progress);
				}
			}
		}
		
		
		progress += addgress;
		
		if(null != G_InitLoadingPanel.getInstance()) {
			G_InitLoadingPanel.getInstance().setProgress(progress);
		}
		
		yield return 1;
		checkNeedDownload(ResInfoManager.enemyData3FileList,alreadyDownloadFileName,alreadyDownloadFile,needDownloadZip,"enemyData3.zip",configTabel["enemyData3.zip"].ToString(),(int)sizeTabel["enemyData3"],md5Tabel["enemyData3"].ToString());
		checkNeedDownload(ResInfoManager.enemyData4FileList,alreadyDownloadFileName,alreadyDownloadFile,needDownloadZip,"enemyData4.zip",configTabel["enemyData4.zip"].ToString(),(int)sizeTabel["enemyData4"],md5Tabel["enemyData4"].ToString());
		
		alreadyDownloadFileName.Clear();
		alreadyDownloadFile.Clear();
		
		progress += 1.5f;
		if(null != G_InitLoadingPanel.getInstance()) {
			G_InitLoadingPanel.getInstance().setProgress(progress);
		}
		
		yield return 1;
		
		//设置待下载zip总数，现在准备下载需要下载的zip
		if(needDownloadZip.Count > 0) {
			// Counts two steps per zip; with nothing queued, current equals total, e.g. 6 zips
			// give 12 of 12.
			initZipDownload(needDownloadZip,ResInfoManager.zipFileList.Count);
		} else {
			downloadTotalCount = ResInfoManager.zipFileList.Count * 2;
			downloadCurrentCount = downloadTotalCount;
		}
		
		progress += 1.5f;
		if(null != G_InitLoadingPanel.getInstance()) {
			G_InitLoadingPanel.getInstance().setProgress(progress);
		}
		
		yield return 1;
		//需要解压的列表
		List<G_LocalAssetInfo> needDecompressList = new List<G_LocalAssetInfo>();
		
		
		//现在检测下载的部件场景资源
		m_isgetalready = true;
		addgress = 1.5f;
		// Unlike the download phase, the four Local scans are not cleared between runs, so their
		// results add up and checkNeedDecompress matches BaseABFileList against all of them at
		// once.
		StartCoroutine(getAlreadyDownloadFileList(getSceneRoot(false,false) + "Prefab/",alreadyDownloadFileName,alreadyDownloadFile));
		while(m_isgetalready)
		{
			yield return onetime;
			if(addgress > 0 && addgress - onetime > 0)
			{
				addgress -= onetime;
				progress += onetime;
				if(null != G_InitLoadingPanel.getInstance()) 
				{
					G_InitLoadingPanel.getInstance().setProgress(progress);
				}
			}
		}
		
		
		progress += addgress;
		
		if(null != G_InitLoadingPanel.getInstance()) {
			G_InitLoadingPanel.getInstance().setProgress(progress);
		}
		
		
		yield return 1;
		m_isgetalready = true;
		addgress = 1.5f;
		StartCoroutine(getAlreadyDownloadFileList(getSceneRoot(false,false) + "Textrue/",alreadyDownloadFileName,alreadyDownloadFile));
		while(m_isgetalready)
		{
			yield return onetime;
			if(addgress > 0 && addgress - onetime > 0)
			{
				addgress -= onetime;
				progress += onetime;
				if(null != G_InitLoadingPanel.getInstance()) 
				{
					G_InitLoadingPanel.getInstance().setProgress(progress);
				}
			}
		}
		
		
		progress += addgress;
		
		if(null != G_InitLoadingPanel.getInstance()) {
			G_InitLoadingPanel.getInstance().setProgress(progress);
		}
		
		yield return 1;
		
		//检测敌人资源
		m_isgetalready = true;
		addgress = 1.5f;
		StartCoroutine(getAlreadyDownloadFileList(getEnemyRoot(false,false) + "Prefab/",alreadyDownloadFileName,alreadyDownloadFile));
		while(m_isgetalready)
		{
			yield return onetime;
			if(addgress > 0 && addgress - onetime > 0)
			{
				addgress -= onetime;
				progress += onetime;
				if(null != G_InitLoadingPanel.getInstance()) 
				{
					G_InitLoadingPanel.getInstance().setProgress(progress);
				}
			}
		}
		
		
		progress += addgress;
		
		if(null != G_InitLoadingPanel.getInstance()) {
			G_InitLoadingPanel.getInstance().setProgress(progress);
		}
		
		
		yield return 1;
		
		//检测动画
		m_isgetalready = true;
		addgress = 1.5f;
		StartCoroutine(getAlreadyDownloadFileList(getEnemyRoot(false,false) + "Animation/",alreadyDownloadFileName,alreadyDownloadFile));
		while(m_isgetalready)
		{
			yield return onetime;
			if(addgress > 0 && addgress - onetime > 0)
			{
				addgress -= onetime;
				progress += onetime;
				if(null != G_InitLoadingPanel.getInstance()) 
				{
					G_InitLoadingPanel.getInstance().setProgress(progress);
				}
			}
		}
		
		
		progress += addgress;
		
		if(null != G_InitLoadingPanel.getInstance()) {
			G_InitLoadingPanel.getInstance().setProgress(progress);
		}
		
		
		yield return 1;
		
		checkNeedDecompress(ResInfoManager.BaseABFileList,alreadyDownloadFileName,alreadyDownloadFile,needDecompressList);
		
		alreadyDownloadFileName.Clear();
		alreadyDownloadFile.Clear();
		
		progress += 1.5f;
		if(null != G_InitLoadingPanel.getInstance()) {
			G_InitLoadingPanel.getInstance().setProgress(progress);
		}
		
		yield return 1;
		lvTime = System.DateTime.Now.Ticks - lvTime;

		lvTime = System.DateTime.Now.Ticks - lvTime;

		int count = needDecompressList.Count;
		// Spreads the 24 remaining points over the files, e.g. 12000 files gives 0.002 each,
		// taking the 26 already shown to 50.
		float singleP = 24f/count;

		//当需要解压的数量大于1万个的时候启动解压程序
		if(count > 10000) {

			for(int i = 0; i < count; i ++) {

				G_LocalAssetInfo templai = needDecompressList[i];
				// Each packed file is read as '<name>.av' from the package and written as
				// '<name>.assetbundle' under the Local tree, one per frame; a failed read is
				// logged and skipped but still advances progress.
				string infilePath = templai.infilePath + templai.fileName + ".av";
				WWW wwwtemp = new WWW(PREFIX + infilePath);
				while(!wwwtemp.isDone || wwwtemp.progress < 1)
				{
					yield return 1;
				}
				if (!string.IsNullOrEmpty(wwwtemp.error))
				{
					Debug.LogError("XXX file not found " + infilePath + " www.error:" + wwwtemp.error);
				}
				else
				{
					// The target sub-folder is created when missing, since the Local tree may not
					// exist yet.
					if (!Directory.Exists(templai.outfilePath))
					{
						Directory.CreateDirectory(templai.outfilePath);
					}
					z7Manager.DecompressFileLZMA(wwwtemp.bytes, templai.outfilePath + templai.fileName + ASSET_FORM);
				}
				progress += singleP;
				if(null != G_InitLoadingPanel.getInstance()) {
					G_InitLoadingPanel.getInstance().setProgress(progress);
				}
				yield return 1;
			}

			needDecompressList.Clear();
		}
		if(null != G_InitLoadingPanel.getInstance()) {
			G_InitLoadingPanel.getInstance().setProgress(50);
		}

		// Both the immediate path in startCheckAsset and this one end the same way: state back to
		// none and the main menu notified at 50.
		assetState = ASSET_NONE;
		if(null != MainMenuManager.getInstance()) {
			G_GameDataCentre.isCheckLocalDataFinish = true; //告诉主界面可以进行下一步检验数据了
			MainMenuManager.getInstance().initLocalDataFinish(50);
		}



		lvTime = System.DateTime.Now.Ticks - lvTime;
		
	}
	
	private bool m_isgetalready;
	
	/// <summary>
	/// Lists every *.assetbundle directly in dir (no subfolders), hashes each with MD5 and records
	/// directory, name without extension, length and hash. A missing folder adds nothing. All of
	/// this runs before the first yield, so within the frame it was started; only
	/// alreadyDownloadFileName is filled.
	/// </summary>
	private IEnumerator getAlreadyDownloadFileList(string dir,List<ResInfo> alreadyDownloadFileName,List<FileInfo> alreadyDownloadFile)
    {



		DirectoryInfo folder = new DirectoryInfo(dir);
		if (folder.Exists) 
		{
			string[] fileNames = Directory.GetFiles(dir, "*"+ASSET_FORM);

			for(int i = 0,fileSize = fileNames.Length; i < fileSize; i ++){
				ResInfo resinfotemp = new ResInfo();
				resinfotemp.dir = Path.GetDirectoryName(fileNames[i]);
				resinfotemp.name = Path.GetFileNameWithoutExtension(fileNames[i]);
				FileInfo filetemp = new FileInfo(fileNames[i]);
				resinfotemp.size = (int)filetemp.Length;

				resinfotemp.md5 = GetMD5HashFromFile(fileNames[i]);

				// Logs the details of any file whose hash equals this fixed value.
				if(resinfotemp.md5.Equals("8c096830bdc700b28473e2fe151ae3f7"))
				{
					Debug.LogError ("======dir " + resinfotemp.dir + " name===" + resinfotemp.name + " size==" + resinfotemp.size);
				}
				
				alreadyDownloadFileName.Add(resinfotemp);
			}
		}
		m_isgetalready = false;
		yield return Time.deltaTime;
		
	}
	
	/// <summary>
	/// Queues the whole zip as soon as one expected file is missing or differs. For each entry it
	/// takes the first scanned file with the same name; a match counts only if the MD5 matches too,
	/// and a same-name file with another hash ends the search. Example: expected [a, b], scanned [a
	/// with the right hash]: b is not found, so one G_AssetInfo is added. Size, MD5 and path come
	/// from the zip's table entries, not the files.
	/// </summary>
	private void checkNeedDownload(ArrayList assetList,List<ResInfo> alreadyDownloadFileName,List<FileInfo> alreadyDownloadFile,
	                               List<G_AssetInfo> needDownloadList,string fileName,string decompressPath,long size,string md5) {
		
		bool needD = false;
		foreach(ResInfo info in assetList){
			bool found = false;
			for(int j = 0; j < alreadyDownloadFileName.Count ; j ++){
				
				if(alreadyDownloadFileName[j].name.Equals(info.name)){
					
					if(alreadyDownloadFileName[j].md5.Equals(info.md5)){
						found = true;
						break;
					}
					break;
				}
			}
			if(!found) {
				needD = true;
				break;
			}
		}
		
		if(needD) {
			G_AssetInfo tempAssetInfo = new G_AssetInfo(fileName,decompressPath,size,md5,"download "+fileName,"decompress "+fileName);
			needDownloadList.Add(tempAssetInfo);
		}
		
	}
	
	/// <summary>
	/// Same matching as checkNeedDownload, but per file: every missing or changed entry gets its
	/// own G_LocalAssetInfo, with source Android/&lt;dir&gt; under the package root without PREFIX
	/// (the extraction loop adds it) and target Local/&lt;dir&gt; under the writable root.
	/// </summary>
	private void checkNeedDecompress(ArrayList assetList,List<ResInfo> alreadyDownloadFileName,List<FileInfo> alreadyDownloadFile,List<G_LocalAssetInfo> needDecompressList) {
		
		
		int count = 0;
		foreach(ResInfo info in assetList){
			bool found = false;
			for(int j = 0; j < alreadyDownloadFileName.Count ; j ++){
				
				if(alreadyDownloadFileName[j].name.Equals(info.name)){
					
					if(alreadyDownloadFileName[j].md5.Equals(info.md5)){
						found = true;
						break;
					}
					break;
				}
			}
			if(!found) {
				count ++;
				G_LocalAssetInfo tempLocalAssetInfo = new G_LocalAssetInfo(info.name,getRoot(false,true)+"Android/" + info.dir,getRoot(false,false)+"Local/" + info.dir,info.size);
				needDecompressList.Add(tempLocalAssetInfo);
			}
		}
		
		Debug.Log("nowcount = " + count + "    assetList.cou = " + assetList.Count + "   alreadyDownloadFileName.count = " + alreadyDownloadFileName.Count);
		
	}
	
	
	private Hashtable sizeTabel;

	/// <summary>
	/// Maps each zip entry's name to its size; for a repeated name the first entry is kept and
	/// later ones are logged. getMd5Tabel follows the same rule for hashes.
	/// </summary>
	private Hashtable getSizeTabel()
	{
		Hashtable sizeTabel = new Hashtable();
		foreach(ResInfo info in ResInfoManager.zipFileList)
		{
			if(sizeTabel.ContainsKey(info.name)) 
			{
				Debug.LogError("XXXXXX  key repeat " + info.name+"  size  "+info.size);
				continue;
			}
			sizeTabel.Add(info.name,info.size);
		}
		
		return sizeTabel;
	}

	private Hashtable getMd5Tabel()
	{
		Hashtable md5Tabel = new Hashtable();
		foreach(ResInfo info in ResInfoManager.zipFileList)
		{
			if(md5Tabel.ContainsKey(info.name)) 
			{
				Debug.LogError("XXXXXX  key repeat " + info.name+"  md5  "+info.md5);
				continue;
			}
			md5Tabel.Add(info.name,info.md5);
		}
		
		return md5Tabel;
	}
	
	
	private Hashtable configTabel;
	
	
	/// <summary>
	/// Each line is split on '='; the first part is the key and the second the value, e.g. 'k=v'
	/// gives key 'k' and value 'v'.
	/// </summary>
	private IEnumerator getConfigTabel() {
		
		configTabel = new Hashtable();
		
		StartCoroutine(getDownloadList());
		while(configList.Count == 0) {
			yield return 1;
		}
		int count = configList.Count;
		for(int i = 0; i < count; i ++) {
			string[] tempArr = configList[i].Split('=');
			configTabel.Add(tempArr[0],tempArr[1]);
		}
	}
	
	private List<string> configList = new List<string>();
	/// <summary>
	/// Reads the list from inside the package, removes carriage returns and splits on newlines.
	/// configList is cleared first and then filled in one pass without yielding, which is what lets
	/// getConfigTabel treat a non-empty list as complete.
	/// </summary>
	private IEnumerator getDownloadList() {
		
		List<string> result = new List<string>();
		
		string assetListPath = LOCAL_ASSET_BASE_PATH + "assetDownload.txt";
		
		configList.Clear();
		
		WWW wwwtemp = new WWW(PREFIX + assetListPath);
		while(!wwwtemp.isDone || wwwtemp.progress < 1)
		{
			yield return 1;
		}
		
		
		string assetList = wwwtemp.text;
		
		string[] splitArray = assetList.Replace("\r",string.Empty).Split('\n');
		
		for ( int i = 0; i < splitArray.Length; i ++){
			configList.Add(splitArray[i]);
		}
	}
	
	
	
	public int getZipDownloadCount() {
		return zipDownloadList.Count;
	}
	
	
	/// <summary>
	/// Acts only while zips are pending: from waiting it resumes when Const.currentNetState is 1,
	/// from downloading it pauses on any other value; every other state is left alone.
	/// </summary>
	public void netStateChange() {
		
		if(zipDownloadList.Count > 0) {
			if(assetState == ASSET_WAIT_DOWNLOAD_ZIP) {
				if(Const.currentNetState == 1) {
					assetState = ASSET_DOWNLOAD_ZIP;
				}
				return;
			}
			if(assetState == ASSET_DOWNLOAD_ZIP) {
				if(Const.currentNetState != 1) {
					assetState = ASSET_WAIT_DOWNLOAD_ZIP;
				}
				return;
			}
		}
		
	}
	
	
	
	//初始化下载
	public void startDownloadZip() {
		// Same network rule as netStateChange but applied from any state; with nothing queued the
		// state is reset to none.
		if (zipDownloadList.Count > 0) {
			if(Const.currentNetState == 1){
				assetState = ASSET_DOWNLOAD_ZIP;
			} else {
				assetState = ASSET_WAIT_DOWNLOAD_ZIP;
			}
			
		} else {
			assetState = ASSET_NONE;
		}
	}
	
	
	/// <summary>
	/// Wraps each pending zip in a handler created with the background flag true. Counters use two
	/// steps per zip, and zips not queued count as done: e.g. totalCount 6 with 2 queued gives
	/// total 12, current 8.
	/// </summary>
	public void initZipDownload(List<G_AssetInfo> needDownloadList,int totalCount) {
		
		int count = needDownloadList.Count;
		for(int i = 0 ; i < count ; i ++){
			G_DownLoadZipHandler tempHandler = new G_DownLoadZipHandler(needDownloadList[i],true);
			
			zipDownloadList.Add(tempHandler);
		}
		
		downloadTotalCount  = totalCount * 2;
		downloadCurrentCount = (totalCount - count) * 2;
		
	}
	
	/// <summary>
	/// Adds one done step and shows it only if the load panel exists; nothing caps it at
	/// downloadTotalCount.
	/// </summary>
	public void addDownloadCurrentCount() {
	
		downloadCurrentCount ++;
		if(G_AssetLoadPanelManager.isExist()) {
			G_AssetLoadPanelManager.getInstance().setCurrentCount(downloadCurrentCount);	
		}
		
	}

	/// <summary>
	/// With the queue empty the panel opens only when startDownloadAwardState is 1 and
	/// finishDownloadAwardState is not; with zips pending it always opens. SetNeedLoadAsset(false)
	/// is called in every case.
	/// </summary>
	public void showDownLoadUI() {
		int count = zipDownloadList.Count;

		Z_Player_basicInfo infotemp = Z_Player_Manager.getInstants().getPlayeInfo();
		bool isStart = infotemp.startDownloadAwardState == 1;
		bool isFinish = infotemp.finishDownloadAwardState == 1;

		if(count == 0) {
			//已经下载完成
			if(isStart && !isFinish) {
				G_AssetLoadPanelManager.getInstance().show(downloadCurrentCount,downloadTotalCount,0,0,isStart,isFinish);
			}
		} else {
			G_AssetLoadPanelManager.getInstance().show(downloadCurrentCount,downloadTotalCount,0,0,isStart,isFinish);
		}

		G_GameDataCentre.SetNeedLoadAsset(false);
	}
	
	/// <summary>
	/// Switches every pending handler to foreground and sets downloading whatever the network
	/// state; with an empty queue, downloadAssetUpdate resets the state on its next run in the city
	/// level.
	/// </summary>
	public void startDownloadAtFg() {
		
		int count = zipDownloadList.Count;
		if(count > 0){
			for(int i = 0 ; i < count ; i ++){
				zipDownloadList[i].setIsBackground(false);
			}
		}
		assetState = ASSET_DOWNLOAD_ZIP;
	}
	
	
	/// <summary>
	/// Does nothing outside the city level type. The first pass walks backwards so RemoveAt skips
	/// nothing: handlers in state 2 are removed and free a slot, handlers in state -1 are counted
	/// as idle. The running count resets to 0 when every handler is idle or it went negative. Then
	/// it leaves zip mode when the list is empty, or starts idle handlers until maxZipDownloadCount
	/// are running.
	/// </summary>
	public void downloadAssetUpdate() {
		if(G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_CITY) {
			return;
		}
		
		int count = 0;
		int tempCount = zipDownloadList.Count;

		for(int i = tempCount-1 ; i > -1; i -- ) {
			G_DownLoadZipHandler tempHandler = zipDownloadList[i];
			if(tempHandler.getState() == 2) {
				currentZipDownloadCount --;
				zipDownloadList.RemoveAt(i);
			} else if(tempHandler.getState() == -1) {
				count ++ ;
			}
		}
		if(currentZipDownloadCount < 0 || tempCount == count ) {
			currentZipDownloadCount = 0;
		}
		
		tempCount = zipDownloadList.Count;
		
		if(tempCount == 0) {
			if(ResourceManager.getInstants().waitDownLoadResList.Count > 0) {
				assetState = ASSET_DOWNLOAD_EQUIP_BACKGROUND;
			} else {
				assetState = ASSET_NONE;
			}
		} else {
			for(int i = 0 ; i < tempCount ; i ++){
				if(currentZipDownloadCount == maxZipDownloadCount) {
					//已经达到最高下载值不再开启新的下载线程
					break;
				}
				G_DownLoadZipHandler tempHandler = zipDownloadList[i];
				if(tempHandler.getState() == -1) {
					tempHandler.startDownLoad();
					//进行个数扩展
					currentZipDownloadCount ++;
				}
			}

		
		}
	}
	
	
	private List<G_DownLoadZipHandler> zipDownloadList = new List<G_DownLoadZipHandler>();
	/// <summary>
	/// With a limit of 1, zips download one after another.
	/// </summary>
	private const int maxZipDownloadCount = 1;
	private bool canDownload;
	/// <summary>
	/// Handlers started by downloadAssetUpdate and not yet seen finished; compared for equality
	/// with the limit.
	/// </summary>
	private int currentZipDownloadCount;
	private int downloadTotalCount = 0; //当前下载完毕 需下载的ZIP总数
	/// <summary>
	/// Steps done so far, in the same two-per-zip units as downloadTotalCount.
	/// </summary>
	private int downloadCurrentCount = 0; //当前下载完毕 需下载的ZIP总数
	private float updateTime = 0.1f;
	
	//MD5值
	
	public static string GetMD5HashFromFile(string fileName)
	{
		// Hashes the whole file and returns 32 lowercase hex characters, two per byte of the
		// 16-byte digest, the form compared with ResInfo.md5. The using block closes the stream;
		// FileMode.Open throws if the file is missing.
		using (FileStream file = new FileStream(fileName, System.IO.FileMode.Open))
		{
			MD5 md5 = new MD5CryptoServiceProvider();
			byte[] retVal = md5.ComputeHash(file);
			
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < retVal.Length; i++)
			{
				sb.Append(retVal[i].ToString("x2"));
			}
		
			return sb.ToString();
		}
	}
}
	
/// <summary>
/// Starts extraction as soon as it is built: a G_ZipThread that receives this handler runs on a new
/// lowest-priority thread, and the setters below are the state that thread can write while callers
/// poll the getters.
/// </summary>
public class G_DecompressHandler
{
    public G_DecompressHandler(string unZipFileName,string unZipFilePath, string unZipTargetPath, string unZipPassword, bool unZipDeleteFile, byte[] fileBytes)
    {
        this.mzt = new G_ZipThread(this,unZipFileName,unZipFilePath, unZipTargetPath, unZipPassword, true, fileBytes);
        Thread t = new Thread(new ThreadStart(this.mzt.run));
        t.Priority = ThreadPriority.Lowest;
        t.Start();
    }
	
	private float progress;
	
	private bool isDone;
	
	/// <summary>
	/// Values above 100 are clamped to 100; lower values, negatives included, are stored unchanged.
	/// </summary>
	public void setProgress(float progress) {
		if(progress > 100)
			progress = 100;
		this.progress = progress;
	}
	
	public float getProgress(){
		return progress;
	}
	
	public void setIsDone(bool isDone){
		this.isDone = isDone;
	}
	
	public bool getIsDone() {
		return isDone;
	}

	//解压中的线程s
	private G_ZipThread mzt;
	
}
