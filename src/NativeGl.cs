/*
 * Resolves OpenGL entry points at runtime through SDL and exposes each one as a callable managed
 * delegate. Each public static field holds one delegate. LoadAllFunctions fills every field by
 * passing a name from StringTable.dab to LoadGL. LoadGL asks SDL for that name's native address
 * and wraps it in the field's delegate type, or returns null when SDL finds no address. The nested
 * Delegates class gives each field its signature, matched by number, and DebugMessageProc is the
 * shape of a managed callback handed to native code. LoadAllFunctions must run after SDL can
 * resolve GL addresses and before any field is invoked, because fields start out null.
 */
using System;
using System.Runtime.InteropServices;

static public partial class NativeGl
{
	/// <summary>
	/// Every field from Function001 to Function385 follows the same pattern: it is typed with the
	/// Delegates.Proc type of the same number and is null until LoadAllFunctions assigns it. It
	/// stays null afterwards if SDL returned no address for its name. Invoking a null field throws
	/// NullReferenceException rather than reaching native code, so code that calls optional
	/// functions should test the field for null first. The fields are public and writable and have
	/// no locking, so callers should finish loading before other threads read them.
	/// </summary>
	public static Delegates.Proc001 Function001;
	public static Delegates.Proc002 Function002;
	public static Delegates.Proc003 Function003;
	public static Delegates.Proc004 Function004;
	public static Delegates.Proc005 Function005;
	public static Delegates.Proc006 Function006;
	public static Delegates.Proc007 Function007;
	public static Delegates.Proc008 Function008;
	public static Delegates.Proc009 Function009;
	public static Delegates.Proc010 Function010;
	public static Delegates.Proc011 Function011;
	public static Delegates.Proc012 Function012;
	public static Delegates.Proc013 Function013;
	public static Delegates.Proc014 Function014;
	public static Delegates.Proc015 Function015;
	public static Delegates.Proc016 Function016;
	public static Delegates.Proc017 Function017;
	public static Delegates.Proc018 Function018;
	public static Delegates.Proc019 Function019;
	public static Delegates.Proc020 Function020;
	public static Delegates.Proc021 Function021;
	public static Delegates.Proc022 Function022;
	public static Delegates.Proc023 Function023;
	public static Delegates.Proc024 Function024;
	public static Delegates.Proc025 Function025;
	public static Delegates.Proc026 Function026;
	public static Delegates.Proc027 Function027;
	public static Delegates.Proc028 Function028;
	public static Delegates.Proc029 Function029;
	public static Delegates.Proc030 Function030;
	public static Delegates.Proc031 Function031;
	public static Delegates.Proc032 Function032;
	public static Delegates.Proc033 Function033;
	public static Delegates.Proc034 Function034;
	public static Delegates.Proc035 Function035;
	public static Delegates.Proc036 Function036;
	public static Delegates.Proc037 Function037;
	public static Delegates.Proc038 Function038;
	public static Delegates.Proc039 Function039;
	public static Delegates.Proc040 Function040;
	public static Delegates.Proc041 Function041;
	public static Delegates.Proc042 Function042;
	public static Delegates.Proc043 Function043;
	public static Delegates.Proc044 Function044;
	public static Delegates.Proc045 Function045;
	public static Delegates.Proc046 Function046;
	public static Delegates.Proc047 Function047;
	public static Delegates.Proc048 Function048;
	public static Delegates.Proc049 Function049;
	public static Delegates.Proc050 Function050;
	public static Delegates.Proc051 Function051;
	public static Delegates.Proc052 Function052;
	public static Delegates.Proc053 Function053;
	public static Delegates.Proc054 Function054;
	public static Delegates.Proc055 Function055;
	public static Delegates.Proc056 Function056;
	public static Delegates.Proc057 Function057;
	public static Delegates.Proc058 Function058;
	public static Delegates.Proc059 Function059;
	public static Delegates.Proc060 Function060;
	public static Delegates.Proc061 Function061;
	public static Delegates.Proc062 Function062;
	public static Delegates.Proc063 Function063;
	public static Delegates.Proc064 Function064;
	public static Delegates.Proc065 Function065;
	public static Delegates.Proc066 Function066;
	public static Delegates.Proc067 Function067;
	public static Delegates.Proc068 Function068;
	public static Delegates.Proc069 Function069;
	public static Delegates.Proc070 Function070;
	public static Delegates.Proc071 Function071;
	public static Delegates.Proc072 Function072;
	public static Delegates.Proc073 Function073;
	public static Delegates.Proc074 Function074;
	public static Delegates.Proc075 Function075;
	public static Delegates.Proc076 Function076;
	public static Delegates.Proc077 Function077;
	public static Delegates.Proc078 Function078;
	public static Delegates.Proc079 Function079;
	public static Delegates.Proc080 Function080;
	public static Delegates.Proc081 Function081;
	public static Delegates.Proc082 Function082;
	public static Delegates.Proc083 Function083;
	public static Delegates.Proc084 Function084;
	public static Delegates.Proc085 Function085;
	public static Delegates.Proc086 Function086;
	public static Delegates.Proc087 Function087;
	public static Delegates.Proc088 Function088;
	public static Delegates.Proc089 Function089;
	public static Delegates.Proc090 Function090;
	public static Delegates.Proc091 Function091;
	public static Delegates.Proc092 Function092;
	public static Delegates.Proc093 Function093;
	public static Delegates.Proc094 Function094;
	public static Delegates.Proc095 Function095;
	public static Delegates.Proc096 Function096;
	public static Delegates.Proc097 Function097;
	public static Delegates.Proc098 Function098;
	public static Delegates.Proc099 Function099;
	public static Delegates.Proc100 Function100;
	public static Delegates.Proc101 Function101;
	public static Delegates.Proc102 Function102;
	public static Delegates.Proc103 Function103;
	public static Delegates.Proc104 Function104;
	public static Delegates.Proc105 Function105;
	public static Delegates.Proc106 Function106;
	public static Delegates.Proc107 Function107;
	public static Delegates.Proc108 Function108;
	public static Delegates.Proc109 Function109;
	public static Delegates.Proc110 Function110;
	public static Delegates.Proc111 Function111;
	public static Delegates.Proc112 Function112;
	public static Delegates.Proc113 Function113;
	public static Delegates.Proc114 Function114;
	public static Delegates.Proc115 Function115;
	public static Delegates.Proc116 Function116;
	public static Delegates.Proc117 Function117;
	public static Delegates.Proc118 Function118;
	public static Delegates.Proc119 Function119;
	public static Delegates.Proc120 Function120;
	public static Delegates.Proc121 Function121;
	public static Delegates.Proc122 Function122;
	public static Delegates.Proc123 Function123;
	public static Delegates.Proc124 Function124;
	public static Delegates.Proc125 Function125;
	public static Delegates.Proc126 Function126;
	public static Delegates.Proc127 Function127;
	public static Delegates.Proc128 Function128;
	public static Delegates.Proc129 Function129;
	public static Delegates.Proc130 Function130;
	public static Delegates.Proc131 Function131;
	public static Delegates.Proc132 Function132;
	public static Delegates.Proc133 Function133;
	public static Delegates.Proc134 Function134;
	public static Delegates.Proc135 Function135;
	public static Delegates.Proc136 Function136;
	public static Delegates.Proc137 Function137;
	public static Delegates.Proc138 Function138;
	public static Delegates.Proc139 Function139;
	public static Delegates.Proc140 Function140;
	public static Delegates.Proc141 Function141;
	public static Delegates.Proc142 Function142;
	public static Delegates.Proc143 Function143;
	public static Delegates.Proc144 Function144;
	public static Delegates.Proc145 Function145;
	public static Delegates.Proc146 Function146;
	public static Delegates.Proc147 Function147;
	public static Delegates.Proc148 Function148;
	public static Delegates.Proc149 Function149;
	public static Delegates.Proc150 Function150;
	public static Delegates.Proc151 Function151;
	public static Delegates.Proc152 Function152;
	public static Delegates.Proc153 Function153;
	public static Delegates.Proc154 Function154;
	public static Delegates.Proc155 Function155;
	public static Delegates.Proc156 Function156;
	public static Delegates.Proc157 Function157;
	public static Delegates.Proc158 Function158;
	public static Delegates.Proc159 Function159;
	public static Delegates.Proc160 Function160;
	public static Delegates.Proc161 Function161;
	public static Delegates.Proc162 Function162;
	public static Delegates.Proc163 Function163;
	public static Delegates.Proc164 Function164;
	public static Delegates.Proc165 Function165;
	public static Delegates.Proc166 Function166;
	public static Delegates.Proc167 Function167;
	public static Delegates.Proc168 Function168;
	public static Delegates.Proc169 Function169;
	public static Delegates.Proc170 Function170;
	public static Delegates.Proc171 Function171;
	public static Delegates.Proc172 Function172;
	public static Delegates.Proc173 Function173;
	public static Delegates.Proc174 Function174;
	public static Delegates.Proc175 Function175;
	public static Delegates.Proc176 Function176;
	public static Delegates.Proc177 Function177;
	public static Delegates.Proc178 Function178;
	public static Delegates.Proc179 Function179;
	public static Delegates.Proc180 Function180;
	public static Delegates.Proc181 Function181;
	public static Delegates.Proc182 Function182;
	public static Delegates.Proc183 Function183;
	public static Delegates.Proc184 Function184;
	public static Delegates.Proc185 Function185;
	public static Delegates.Proc186 Function186;
	public static Delegates.Proc187 Function187;
	public static Delegates.Proc188 Function188;
	public static Delegates.Proc189 Function189;
	public static Delegates.Proc190 Function190;
	public static Delegates.Proc191 Function191;
	public static Delegates.Proc192 Function192;
	public static Delegates.Proc193 Function193;
	public static Delegates.Proc194 Function194;
	public static Delegates.Proc195 Function195;
	public static Delegates.Proc196 Function196;
	public static Delegates.Proc197 Function197;
	public static Delegates.Proc198 Function198;
	public static Delegates.Proc199 Function199;
	public static Delegates.Proc200 Function200;
	public static Delegates.Proc201 Function201;
	public static Delegates.Proc202 Function202;
	public static Delegates.Proc203 Function203;
	public static Delegates.Proc204 Function204;
	public static Delegates.Proc205 Function205;
	public static Delegates.Proc206 Function206;
	public static Delegates.Proc207 Function207;
	public static Delegates.Proc208 Function208;
	public static Delegates.Proc209 Function209;
	public static Delegates.Proc210 Function210;
	public static Delegates.Proc211 Function211;
	public static Delegates.Proc212 Function212;
	public static Delegates.Proc213 Function213;
	public static Delegates.Proc214 Function214;
	public static Delegates.Proc215 Function215;
	public static Delegates.Proc216 Function216;
	public static Delegates.Proc217 Function217;
	public static Delegates.Proc218 Function218;
	public static Delegates.Proc219 Function219;
	public static Delegates.Proc220 Function220;
	public static Delegates.Proc221 Function221;
	public static Delegates.Proc222 Function222;
	public static Delegates.Proc223 Function223;
	public static Delegates.Proc224 Function224;
	public static Delegates.Proc225 Function225;
	public static Delegates.Proc226 Function226;
	public static Delegates.Proc227 Function227;
	public static Delegates.Proc228 Function228;
	public static Delegates.Proc229 Function229;
	public static Delegates.Proc230 Function230;
	public static Delegates.Proc231 Function231;
	public static Delegates.Proc232 Function232;
	public static Delegates.Proc233 Function233;
	public static Delegates.Proc234 Function234;
	public static Delegates.Proc235 Function235;
	public static Delegates.Proc236 Function236;
	public static Delegates.Proc237 Function237;
	public static Delegates.Proc238 Function238;
	public static Delegates.Proc239 Function239;
	public static Delegates.Proc240 Function240;
	public static Delegates.Proc241 Function241;
	public static Delegates.Proc242 Function242;
	public static Delegates.Proc243 Function243;
	public static Delegates.Proc244 Function244;
	public static Delegates.Proc245 Function245;
	public static Delegates.Proc246 Function246;
	public static Delegates.Proc247 Function247;
	public static Delegates.Proc248 Function248;
	public static Delegates.Proc249 Function249;
	public static Delegates.Proc250 Function250;
	public static Delegates.Proc251 Function251;
	public static Delegates.Proc252 Function252;
	public static Delegates.Proc253 Function253;
	public static Delegates.Proc254 Function254;
	public static Delegates.Proc255 Function255;
	public static Delegates.Proc256 Function256;
	public static Delegates.Proc257 Function257;
	public static Delegates.Proc258 Function258;
	public static Delegates.Proc259 Function259;
	public static Delegates.Proc260 Function260;
	public static Delegates.Proc261 Function261;
	public static Delegates.Proc262 Function262;
	public static Delegates.Proc263 Function263;
	public static Delegates.Proc264 Function264;
	public static Delegates.Proc265 Function265;
	public static Delegates.Proc266 Function266;
	public static Delegates.Proc267 Function267;
	public static Delegates.Proc268 Function268;
	public static Delegates.Proc269 Function269;
	public static Delegates.Proc270 Function270;
	public static Delegates.Proc271 Function271;
	public static Delegates.Proc272 Function272;
	public static Delegates.Proc273 Function273;
	public static Delegates.Proc274 Function274;
	public static Delegates.Proc275 Function275;
	public static Delegates.Proc276 Function276;
	public static Delegates.Proc277 Function277;
	public static Delegates.Proc278 Function278;
	public static Delegates.Proc279 Function279;
	public static Delegates.Proc280 Function280;
	public static Delegates.Proc281 Function281;
	public static Delegates.Proc282 Function282;
	public static Delegates.Proc283 Function283;
	public static Delegates.Proc284 Function284;
	public static Delegates.Proc285 Function285;
	public static Delegates.Proc286 Function286;
	public static Delegates.Proc287 Function287;
	public static Delegates.Proc288 Function288;
	public static Delegates.Proc289 Function289;
	public static Delegates.Proc290 Function290;
	public static Delegates.Proc291 Function291;
	public static Delegates.Proc292 Function292;
	public static Delegates.Proc293 Function293;
	public static Delegates.Proc294 Function294;
	public static Delegates.Proc295 Function295;
	public static Delegates.Proc296 Function296;
	public static Delegates.Proc297 Function297;
	public static Delegates.Proc298 Function298;
	public static Delegates.Proc299 Function299;
	public static Delegates.Proc300 Function300;
	public static Delegates.Proc301 Function301;
	public static Delegates.Proc302 Function302;
	public static Delegates.Proc303 Function303;
	public static Delegates.Proc304 Function304;
	public static Delegates.Proc305 Function305;
	public static Delegates.Proc306 Function306;
	public static Delegates.Proc307 Function307;
	public static Delegates.Proc308 Function308;
	public static Delegates.Proc309 Function309;
	public static Delegates.Proc310 Function310;
	public static Delegates.Proc311 Function311;
	public static Delegates.Proc312 Function312;
	public static Delegates.Proc313 Function313;
	public static Delegates.Proc314 Function314;
	public static Delegates.Proc315 Function315;
	public static Delegates.Proc316 Function316;
	public static Delegates.Proc317 Function317;
	public static Delegates.Proc318 Function318;
	public static Delegates.Proc319 Function319;
	public static Delegates.Proc320 Function320;
	public static Delegates.Proc321 Function321;
	public static Delegates.Proc322 Function322;
	public static Delegates.Proc323 Function323;
	public static Delegates.Proc324 Function324;
	public static Delegates.Proc325 Function325;
	public static Delegates.Proc326 Function326;
	public static Delegates.Proc327 Function327;
	public static Delegates.Proc328 Function328;
	public static Delegates.Proc329 Function329;
	public static Delegates.Proc330 Function330;
	public static Delegates.Proc331 Function331;
	public static Delegates.Proc332 Function332;
	public static Delegates.Proc333 Function333;
	public static Delegates.Proc334 Function334;
	public static Delegates.Proc335 Function335;
	public static Delegates.Proc336 Function336;
	public static Delegates.Proc337 Function337;
	public static Delegates.Proc338 Function338;
	public static Delegates.Proc339 Function339;
	public static Delegates.Proc340 Function340;
	public static Delegates.Proc341 Function341;
	public static Delegates.Proc342 Function342;
	public static Delegates.Proc343 Function343;
	public static Delegates.Proc344 Function344;
	public static Delegates.Proc345 Function345;
	public static Delegates.Proc346 Function346;
	public static Delegates.Proc347 Function347;
	public static Delegates.Proc348 Function348;
	public static Delegates.Proc349 Function349;
	public static Delegates.Proc350 Function350;
	public static Delegates.Proc351 Function351;
	public static Delegates.Proc352 Function352;
	public static Delegates.Proc353 Function353;
	public static Delegates.Proc354 Function354;
	public static Delegates.Proc355 Function355;
	public static Delegates.Proc356 Function356;
	public static Delegates.Proc357 Function357;
	public static Delegates.Proc358 Function358;
	public static Delegates.Proc359 Function359;
	public static Delegates.Proc360 Function360;
	public static Delegates.Proc361 Function361;
	public static Delegates.Proc362 Function362;
	public static Delegates.Proc363 Function363;
	public static Delegates.Proc364 Function364;
	public static Delegates.Proc365 Function365;
	public static Delegates.Proc366 Function366;
	public static Delegates.Proc367 Function367;
	public static Delegates.Proc368 Function368;
	public static Delegates.Proc369 Function369;
	public static Delegates.Proc370 Function370;
	public static Delegates.Proc371 Function371;
	public static Delegates.Proc372 Function372;
	public static Delegates.Proc373 Function373;
	public static Delegates.Proc374 Function374;
	public static Delegates.Proc375 Function375;
	public static Delegates.Proc376 Function376;
	public static Delegates.Proc377 Function377;
	public static Delegates.Proc378 Function378;
	public static Delegates.Proc379 Function379;
	public static Delegates.Proc380 Function380;
	public static Delegates.Proc381 Function381;
	public static Delegates.Proc382 Function382;
	public static Delegates.Proc383 Function383;
	public static Delegates.Proc384 Function384;
	/// <summary>
	/// Last field of the sequence. Adding a function means adding a field here, a delegate type in
	/// Delegates with a matching signature, and a LoadGL line in LoadAllFunctions. The loader never
	/// enumerates fields by reflection, so a field without its own assignment line stays null
	/// forever.
	/// </summary>
	public static Delegates.Proc385 Function385;

	/// <summary>
	/// Fills every Function field in one pass, one statement per field in numeric order. Each
	/// statement is independent: a name SDL cannot resolve leaves only that field null and the rest
	/// still load. Nothing reports how many failed, so callers who need a particular function must
	/// check its field afterwards. Calling the method again overwrites all fields with freshly
	/// resolved delegates. That is the way to rebind after SDL is set up anew, and it also replaces
	/// any delegate a caller had stored in a field by hand.
	/// </summary>
	public static void LoadAllFunctions()
	{
		// Each statement pairs three things that must stay together: the field, the delegate type
		// of the same number, and the StringTable.dab key that produces the function name.
		// Swapping two keys would wrap one native function's address in another function's
		// signature. The call would then pass the wrong arguments with no error at bind time. Keys
		// are opaque integers here and must be copied exactly when lines are moved or edited.
		Function001 = LoadGL<Delegates.Proc001>(StringTable.dab(-320509441));
		// LoadGL is generic over the delegate type, so the type argument alone decides the
		// signature of the resulting delegate. The compiler checks that it matches the field's
		// declared type, which catches a mismatched field but not a wrong name key.
		Function002 = LoadGL<Delegates.Proc002>(StringTable.dab(-320509938));
		Function003 = LoadGL<Delegates.Proc003>(StringTable.dab(-320509928));
		Function004 = LoadGL<Delegates.Proc004>(StringTable.dab(-320509905));
		Function005 = LoadGL<Delegates.Proc005>(StringTable.dab(-320509895));
		Function006 = LoadGL<Delegates.Proc006>(StringTable.dab(-320509877));
		Function007 = LoadGL<Delegates.Proc007>(StringTable.dab(-320509849));
		Function008 = LoadGL<Delegates.Proc008>(StringTable.dab(-320509833));
		Function009 = LoadGL<Delegates.Proc009>(StringTable.dab(-320509811));
		Function010 = LoadGL<Delegates.Proc010>(StringTable.dab(-320509798));
		Function011 = LoadGL<Delegates.Proc011>(StringTable.dab(-320509776));
		Function012 = LoadGL<Delegates.Proc012>(StringTable.dab(-320509751));
		Function013 = LoadGL<Delegates.Proc013>(StringTable.dab(-320509734));
		Function014 = LoadGL<Delegates.Proc014>(StringTable.dab(-320509705));
		// The key values do not increase steadily through the list; only the pairing of each key
		// with its line matters, not their order or spacing.
		Function015 = LoadGL<Delegates.Proc015>(StringTable.dab(-320508160));
		Function016 = LoadGL<Delegates.Proc016>(StringTable.dab(-320508138));
		Function017 = LoadGL<Delegates.Proc017>(StringTable.dab(-320508125));
		Function018 = LoadGL<Delegates.Proc018>(StringTable.dab(-320508098));
		Function019 = LoadGL<Delegates.Proc019>(StringTable.dab(-320508085));
		Function020 = LoadGL<Delegates.Proc020>(StringTable.dab(-320508057));
		Function021 = LoadGL<Delegates.Proc021>(StringTable.dab(-320508047));
		Function022 = LoadGL<Delegates.Proc022>(StringTable.dab(-320508029));
		Function023 = LoadGL<Delegates.Proc023>(StringTable.dab(-320508013));
		Function024 = LoadGL<Delegates.Proc024>(StringTable.dab(-320508000));
		Function025 = LoadGL<Delegates.Proc025>(StringTable.dab(-320507983));
		Function026 = LoadGL<Delegates.Proc026>(StringTable.dab(-320507961));
		Function027 = LoadGL<Delegates.Proc027>(StringTable.dab(-320507951));
		Function028 = LoadGL<Delegates.Proc028>(StringTable.dab(-320507935));
		Function029 = LoadGL<Delegates.Proc029>(StringTable.dab(-320507907));
		Function030 = LoadGL<Delegates.Proc030>(StringTable.dab(-320508401));
		Function031 = LoadGL<Delegates.Proc031>(StringTable.dab(-320508391));
		Function032 = LoadGL<Delegates.Proc032>(StringTable.dab(-320508363));
		Function033 = LoadGL<Delegates.Proc033>(StringTable.dab(-320508351));
		Function034 = LoadGL<Delegates.Proc034>(StringTable.dab(-320508334));
		Function035 = LoadGL<Delegates.Proc035>(StringTable.dab(-320508305));
		Function036 = LoadGL<Delegates.Proc036>(StringTable.dab(-320508293));
		Function037 = LoadGL<Delegates.Proc037>(StringTable.dab(-320508268));
		Function038 = LoadGL<Delegates.Proc038>(StringTable.dab(-320508249));
		Function039 = LoadGL<Delegates.Proc039>(StringTable.dab(-320508239));
		Function040 = LoadGL<Delegates.Proc040>(StringTable.dab(-320508211));
		Function041 = LoadGL<Delegates.Proc041>(StringTable.dab(-320508193));
		Function042 = LoadGL<Delegates.Proc042>(StringTable.dab(-320508181));
		Function043 = LoadGL<Delegates.Proc043>(StringTable.dab(-320508659));
		Function044 = LoadGL<Delegates.Proc044>(StringTable.dab(-320508633));
		Function045 = LoadGL<Delegates.Proc045>(StringTable.dab(-320508604));
		Function046 = LoadGL<Delegates.Proc046>(StringTable.dab(-320508571));
		Function047 = LoadGL<Delegates.Proc047>(StringTable.dab(-320508553));
		Function048 = LoadGL<Delegates.Proc048>(StringTable.dab(-320508544));
		Function049 = LoadGL<Delegates.Proc049>(StringTable.dab(-320508525));
		Function050 = LoadGL<Delegates.Proc050>(StringTable.dab(-320508500));
		Function051 = LoadGL<Delegates.Proc051>(StringTable.dab(-320508485));
		Function052 = LoadGL<Delegates.Proc052>(StringTable.dab(-320508463));
		Function053 = LoadGL<Delegates.Proc053>(StringTable.dab(-320508434));
		Function054 = LoadGL<Delegates.Proc054>(StringTable.dab(-320508921));
		Function055 = LoadGL<Delegates.Proc055>(StringTable.dab(-320508903));
		Function056 = LoadGL<Delegates.Proc056>(StringTable.dab(-320508877));
		Function057 = LoadGL<Delegates.Proc057>(StringTable.dab(-320508855));
		Function058 = LoadGL<Delegates.Proc058>(StringTable.dab(-320508825));
		Function059 = LoadGL<Delegates.Proc059>(StringTable.dab(-320508813));
		Function060 = LoadGL<Delegates.Proc060>(StringTable.dab(-320508792));
		Function061 = LoadGL<Delegates.Proc061>(StringTable.dab(-320508764));
		Function062 = LoadGL<Delegates.Proc062>(StringTable.dab(-320508746));
		Function063 = LoadGL<Delegates.Proc063>(StringTable.dab(-320508728));
		Function064 = LoadGL<Delegates.Proc064>(StringTable.dab(-320508699));
		Function065 = LoadGL<Delegates.Proc065>(StringTable.dab(-320508685));
		Function066 = LoadGL<Delegates.Proc066>(StringTable.dab(-320515307));
		Function067 = LoadGL<Delegates.Proc067>(StringTable.dab(-320515293));
		Function068 = LoadGL<Delegates.Proc068>(StringTable.dab(-320515272));
		Function069 = LoadGL<Delegates.Proc069>(StringTable.dab(-320515233));
		Function070 = LoadGL<Delegates.Proc070>(StringTable.dab(-320515214));
		Function071 = LoadGL<Delegates.Proc071>(StringTable.dab(-320515183));
		Function072 = LoadGL<Delegates.Proc072>(StringTable.dab(-320515151));
		Function073 = LoadGL<Delegates.Proc073>(StringTable.dab(-320515119));
		Function074 = LoadGL<Delegates.Proc074>(StringTable.dab(-320515087));
		Function075 = LoadGL<Delegates.Proc075>(StringTable.dab(-320515561));
		Function076 = LoadGL<Delegates.Proc076>(StringTable.dab(-320515543));
		Function077 = LoadGL<Delegates.Proc077>(StringTable.dab(-320515519));
		Function078 = LoadGL<Delegates.Proc078>(StringTable.dab(-320515493));
		Function079 = LoadGL<Delegates.Proc079>(StringTable.dab(-320515469));
		Function080 = LoadGL<Delegates.Proc080>(StringTable.dab(-320515446));
		Function081 = LoadGL<Delegates.Proc081>(StringTable.dab(-320515422));
		Function082 = LoadGL<Delegates.Proc082>(StringTable.dab(-320515387));
		Function083 = LoadGL<Delegates.Proc083>(StringTable.dab(-320515370));
		Function084 = LoadGL<Delegates.Proc084>(StringTable.dab(-320515348));
		Function085 = LoadGL<Delegates.Proc085>(StringTable.dab(-320515335));
		Function086 = LoadGL<Delegates.Proc086>(StringTable.dab(-320515817));
		Function087 = LoadGL<Delegates.Proc087>(StringTable.dab(-320515801));
		Function088 = LoadGL<Delegates.Proc088>(StringTable.dab(-320515792));
		Function089 = LoadGL<Delegates.Proc089>(StringTable.dab(-320515773));
		Function090 = LoadGL<Delegates.Proc090>(StringTable.dab(-320515748));
		Function091 = LoadGL<Delegates.Proc091>(StringTable.dab(-320515721));
		Function092 = LoadGL<Delegates.Proc092>(StringTable.dab(-320515703));
		Function093 = LoadGL<Delegates.Proc093>(StringTable.dab(-320515686));
		Function094 = LoadGL<Delegates.Proc094>(StringTable.dab(-320515664));
		Function095 = LoadGL<Delegates.Proc095>(StringTable.dab(-320515635));
		Function096 = LoadGL<Delegates.Proc096>(StringTable.dab(-320515620));
		Function097 = LoadGL<Delegates.Proc097>(StringTable.dab(-320515607));
		Function098 = LoadGL<Delegates.Proc098>(StringTable.dab(-320516089));
		Function099 = LoadGL<Delegates.Proc099>(StringTable.dab(-320516066));
		Function100 = LoadGL<Delegates.Proc100>(StringTable.dab(-320516056));
		Function101 = LoadGL<Delegates.Proc101>(StringTable.dab(-320516028));
		Function102 = LoadGL<Delegates.Proc102>(StringTable.dab(-320516005));
		Function103 = LoadGL<Delegates.Proc103>(StringTable.dab(-320515971));
		Function104 = LoadGL<Delegates.Proc104>(StringTable.dab(-320515949));
		Function105 = LoadGL<Delegates.Proc105>(StringTable.dab(-320515921));
		Function106 = LoadGL<Delegates.Proc106>(StringTable.dab(-320515903));
		Function107 = LoadGL<Delegates.Proc107>(StringTable.dab(-320515867));
		Function108 = LoadGL<Delegates.Proc108>(StringTable.dab(-320515847));
		Function109 = LoadGL<Delegates.Proc109>(StringTable.dab(-320514284));
		Function110 = LoadGL<Delegates.Proc110>(StringTable.dab(-320514263));
		Function111 = LoadGL<Delegates.Proc111>(StringTable.dab(-320514233));
		Function112 = LoadGL<Delegates.Proc112>(StringTable.dab(-320514211));
		Function113 = LoadGL<Delegates.Proc113>(StringTable.dab(-320514200));
		Function114 = LoadGL<Delegates.Proc114>(StringTable.dab(-320514170));
		Function115 = LoadGL<Delegates.Proc115>(StringTable.dab(-320514147));
		Function116 = LoadGL<Delegates.Proc116>(StringTable.dab(-320514136));
		Function117 = LoadGL<Delegates.Proc117>(StringTable.dab(-320514101));
		Function118 = LoadGL<Delegates.Proc118>(StringTable.dab(-320514069));
		Function119 = LoadGL<Delegates.Proc119>(StringTable.dab(-320514557));
		Function120 = LoadGL<Delegates.Proc120>(StringTable.dab(-320514534));
		Function121 = LoadGL<Delegates.Proc121>(StringTable.dab(-320514497));
		Function122 = LoadGL<Delegates.Proc122>(StringTable.dab(-320514479));
		Function123 = LoadGL<Delegates.Proc123>(StringTable.dab(-320514452));
		Function124 = LoadGL<Delegates.Proc124>(StringTable.dab(-320514426));
		Function125 = LoadGL<Delegates.Proc125>(StringTable.dab(-320514414));
		Function126 = LoadGL<Delegates.Proc126>(StringTable.dab(-320514379));
		Function127 = LoadGL<Delegates.Proc127>(StringTable.dab(-320514355));
		Function128 = LoadGL<Delegates.Proc128>(StringTable.dab(-320514330));
		Function129 = LoadGL<Delegates.Proc129>(StringTable.dab(-320514307));
		Function130 = LoadGL<Delegates.Proc130>(StringTable.dab(-320514808));
		Function131 = LoadGL<Delegates.Proc131>(StringTable.dab(-320514782));
		Function132 = LoadGL<Delegates.Proc132>(StringTable.dab(-320514748));
		Function133 = LoadGL<Delegates.Proc133>(StringTable.dab(-320514722));
		Function134 = LoadGL<Delegates.Proc134>(StringTable.dab(-320514690));
		Function135 = LoadGL<Delegates.Proc135>(StringTable.dab(-320514680));
		Function136 = LoadGL<Delegates.Proc136>(StringTable.dab(-320514661));
		Function137 = LoadGL<Delegates.Proc137>(StringTable.dab(-320514633));
		Function138 = LoadGL<Delegates.Proc138>(StringTable.dab(-320514622));
		Function139 = LoadGL<Delegates.Proc139>(StringTable.dab(-320514593));
		Function140 = LoadGL<Delegates.Proc140>(StringTable.dab(-320514583));
		Function141 = LoadGL<Delegates.Proc141>(StringTable.dab(-320514565));
		Function142 = LoadGL<Delegates.Proc142>(StringTable.dab(-320515051));
		Function143 = LoadGL<Delegates.Proc143>(StringTable.dab(-320515033));
		Function144 = LoadGL<Delegates.Proc144>(StringTable.dab(-320515023));
		Function145 = LoadGL<Delegates.Proc145>(StringTable.dab(-320515005));
		Function146 = LoadGL<Delegates.Proc146>(StringTable.dab(-320514979));
		Function147 = LoadGL<Delegates.Proc147>(StringTable.dab(-320514961));
		Function148 = LoadGL<Delegates.Proc148>(StringTable.dab(-320514952));
		Function149 = LoadGL<Delegates.Proc149>(StringTable.dab(-320514923));
		Function150 = LoadGL<Delegates.Proc150>(StringTable.dab(-320514906));
		Function151 = LoadGL<Delegates.Proc151>(StringTable.dab(-320514893));
		Function152 = LoadGL<Delegates.Proc152>(StringTable.dab(-320514868));
		Function153 = LoadGL<Delegates.Proc153>(StringTable.dab(-320514855));
		Function154 = LoadGL<Delegates.Proc154>(StringTable.dab(-320514838));
		Function155 = LoadGL<Delegates.Proc155>(StringTable.dab(-320513273));
		Function156 = LoadGL<Delegates.Proc156>(StringTable.dab(-320513250));
		Function157 = LoadGL<Delegates.Proc157>(StringTable.dab(-320513231));
		Function158 = LoadGL<Delegates.Proc158>(StringTable.dab(-320513208));
		Function159 = LoadGL<Delegates.Proc159>(StringTable.dab(-320513184));
		Function160 = LoadGL<Delegates.Proc160>(StringTable.dab(-320513159));
		Function161 = LoadGL<Delegates.Proc161>(StringTable.dab(-320513135));
		Function162 = LoadGL<Delegates.Proc162>(StringTable.dab(-320513106));
		Function163 = LoadGL<Delegates.Proc163>(StringTable.dab(-320513082));
		Function164 = LoadGL<Delegates.Proc164>(StringTable.dab(-320513057));
		Function165 = LoadGL<Delegates.Proc165>(StringTable.dab(-320513033));
		Function166 = LoadGL<Delegates.Proc166>(StringTable.dab(-320513524));
		Function167 = LoadGL<Delegates.Proc167>(StringTable.dab(-320513500));
		Function168 = LoadGL<Delegates.Proc168>(StringTable.dab(-320513475));
		Function169 = LoadGL<Delegates.Proc169>(StringTable.dab(-320513451));
		Function170 = LoadGL<Delegates.Proc170>(StringTable.dab(-320513438));
		Function171 = LoadGL<Delegates.Proc171>(StringTable.dab(-320513414));
		Function172 = LoadGL<Delegates.Proc172>(StringTable.dab(-320513389));
		Function173 = LoadGL<Delegates.Proc173>(StringTable.dab(-320513365));
		Function174 = LoadGL<Delegates.Proc174>(StringTable.dab(-320513344));
		Function175 = LoadGL<Delegates.Proc175>(StringTable.dab(-320513320));
		Function176 = LoadGL<Delegates.Proc176>(StringTable.dab(-320513295));
		Function177 = LoadGL<Delegates.Proc177>(StringTable.dab(-320513783));
		Function178 = LoadGL<Delegates.Proc178>(StringTable.dab(-320513760));
		Function179 = LoadGL<Delegates.Proc179>(StringTable.dab(-320513733));
		Function180 = LoadGL<Delegates.Proc180>(StringTable.dab(-320513710));
		Function181 = LoadGL<Delegates.Proc181>(StringTable.dab(-320513675));
		Function182 = LoadGL<Delegates.Proc182>(StringTable.dab(-320513649));
		Function183 = LoadGL<Delegates.Proc183>(StringTable.dab(-320513631));
		Function184 = LoadGL<Delegates.Proc184>(StringTable.dab(-320513605));
		Function185 = LoadGL<Delegates.Proc185>(StringTable.dab(-320513581));
		Function186 = LoadGL<Delegates.Proc186>(StringTable.dab(-320513560));
		Function187 = LoadGL<Delegates.Proc187>(StringTable.dab(-320514048));
		Function188 = LoadGL<Delegates.Proc188>(StringTable.dab(-320514023));
		Function189 = LoadGL<Delegates.Proc189>(StringTable.dab(-320513999));
		Function190 = LoadGL<Delegates.Proc190>(StringTable.dab(-320513975));
		Function191 = LoadGL<Delegates.Proc191>(StringTable.dab(-320513946));
		Function192 = LoadGL<Delegates.Proc192>(StringTable.dab(-320513922));
		Function193 = LoadGL<Delegates.Proc193>(StringTable.dab(-320513903));
		Function194 = LoadGL<Delegates.Proc194>(StringTable.dab(-320513880));
		Function195 = LoadGL<Delegates.Proc195>(StringTable.dab(-320513853));
		Function196 = LoadGL<Delegates.Proc196>(StringTable.dab(-320513817));
		Function197 = LoadGL<Delegates.Proc197>(StringTable.dab(-320513800));
		Function198 = LoadGL<Delegates.Proc198>(StringTable.dab(-320512227));
		Function199 = LoadGL<Delegates.Proc199>(StringTable.dab(-320512202));
		Function200 = LoadGL<Delegates.Proc200>(StringTable.dab(-320512181));
		Function201 = LoadGL<Delegates.Proc201>(StringTable.dab(-320512148));
		Function202 = LoadGL<Delegates.Proc202>(StringTable.dab(-320512127));
		Function203 = LoadGL<Delegates.Proc203>(StringTable.dab(-320512110));
		Function204 = LoadGL<Delegates.Proc204>(StringTable.dab(-320512088));
		Function205 = LoadGL<Delegates.Proc205>(StringTable.dab(-320512058));
		Function206 = LoadGL<Delegates.Proc206>(StringTable.dab(-320512042));
		Function207 = LoadGL<Delegates.Proc207>(StringTable.dab(-320512031));
		Function208 = LoadGL<Delegates.Proc208>(StringTable.dab(-320512014));
		Function209 = LoadGL<Delegates.Proc209>(StringTable.dab(-320512493));
		Function210 = LoadGL<Delegates.Proc210>(StringTable.dab(-320512458));
		Function211 = LoadGL<Delegates.Proc211>(StringTable.dab(-320512434));
		Function212 = LoadGL<Delegates.Proc212>(StringTable.dab(-320512409));
		Function213 = LoadGL<Delegates.Proc213>(StringTable.dab(-320512383));
		Function214 = LoadGL<Delegates.Proc214>(StringTable.dab(-320512339));
		Function215 = LoadGL<Delegates.Proc215>(StringTable.dab(-320512322));
		Function216 = LoadGL<Delegates.Proc216>(StringTable.dab(-320512289));
		Function217 = LoadGL<Delegates.Proc217>(StringTable.dab(-320512270));
		Function218 = LoadGL<Delegates.Proc218>(StringTable.dab(-320512751));
		Function219 = LoadGL<Delegates.Proc219>(StringTable.dab(-320512726));
		Function220 = LoadGL<Delegates.Proc220>(StringTable.dab(-320512690));
		Function221 = LoadGL<Delegates.Proc221>(StringTable.dab(-320512666));
		Function222 = LoadGL<Delegates.Proc222>(StringTable.dab(-320512642));
		Function223 = LoadGL<Delegates.Proc223>(StringTable.dab(-320512618));
		Function224 = LoadGL<Delegates.Proc224>(StringTable.dab(-320512594));
		Function225 = LoadGL<Delegates.Proc225>(StringTable.dab(-320512575));
		Function226 = LoadGL<Delegates.Proc226>(StringTable.dab(-320512552));
		Function227 = LoadGL<Delegates.Proc227>(StringTable.dab(-320512525));
		Function228 = LoadGL<Delegates.Proc228>(StringTable.dab(-320513014));
		Function229 = LoadGL<Delegates.Proc229>(StringTable.dab(-320512979));
		Function230 = LoadGL<Delegates.Proc230>(StringTable.dab(-320512956));
		Function231 = LoadGL<Delegates.Proc231>(StringTable.dab(-320512929));
		Function232 = LoadGL<Delegates.Proc232>(StringTable.dab(-320512906));
		Function233 = LoadGL<Delegates.Proc233>(StringTable.dab(-320512888));
		Function234 = LoadGL<Delegates.Proc234>(StringTable.dab(-320512862));
		Function235 = LoadGL<Delegates.Proc235>(StringTable.dab(-320512828));
		Function236 = LoadGL<Delegates.Proc236>(StringTable.dab(-320512802));
		Function237 = LoadGL<Delegates.Proc237>(StringTable.dab(-320512783));
		Function238 = LoadGL<Delegates.Proc238>(StringTable.dab(-320519416));
		Function239 = LoadGL<Delegates.Proc239>(StringTable.dab(-320519390));
		Function240 = LoadGL<Delegates.Proc240>(StringTable.dab(-320519356));
		Function241 = LoadGL<Delegates.Proc241>(StringTable.dab(-320519342));
		Function242 = LoadGL<Delegates.Proc242>(StringTable.dab(-320519311));
		Function243 = LoadGL<Delegates.Proc243>(StringTable.dab(-320519275));
		Function244 = LoadGL<Delegates.Proc244>(StringTable.dab(-320519258));
		Function245 = LoadGL<Delegates.Proc245>(StringTable.dab(-320519245));
		Function246 = LoadGL<Delegates.Proc246>(StringTable.dab(-320519220));
		Function247 = LoadGL<Delegates.Proc247>(StringTable.dab(-320519207));
		Function248 = LoadGL<Delegates.Proc248>(StringTable.dab(-320519179));
		Function249 = LoadGL<Delegates.Proc249>(StringTable.dab(-320519679));
		Function250 = LoadGL<Delegates.Proc250>(StringTable.dab(-320519651));
		Function251 = LoadGL<Delegates.Proc251>(StringTable.dab(-320519639));
		Function252 = LoadGL<Delegates.Proc252>(StringTable.dab(-320519615));
		Function253 = LoadGL<Delegates.Proc253>(StringTable.dab(-320519592));
		Function254 = LoadGL<Delegates.Proc254>(StringTable.dab(-320519555));
		Function255 = LoadGL<Delegates.Proc255>(StringTable.dab(-320519535));
		Function256 = LoadGL<Delegates.Proc256>(StringTable.dab(-320519505));
		Function257 = LoadGL<Delegates.Proc257>(StringTable.dab(-320519484));
		Function258 = LoadGL<Delegates.Proc258>(StringTable.dab(-320519470));
		Function259 = LoadGL<Delegates.Proc259>(StringTable.dab(-320519448));
		Function260 = LoadGL<Delegates.Proc260>(StringTable.dab(-320519931));
		Function261 = LoadGL<Delegates.Proc261>(StringTable.dab(-320519918));
		Function262 = LoadGL<Delegates.Proc262>(StringTable.dab(-320519883));
		Function263 = LoadGL<Delegates.Proc263>(StringTable.dab(-320519863));
		Function264 = LoadGL<Delegates.Proc264>(StringTable.dab(-320519840));
		Function265 = LoadGL<Delegates.Proc265>(StringTable.dab(-320519804));
		Function266 = LoadGL<Delegates.Proc266>(StringTable.dab(-320519775));
		Function267 = LoadGL<Delegates.Proc267>(StringTable.dab(-320519745));
		Function268 = LoadGL<Delegates.Proc268>(StringTable.dab(-320519721));
		Function269 = LoadGL<Delegates.Proc269>(StringTable.dab(-320519704));
		Function270 = LoadGL<Delegates.Proc270>(StringTable.dab(-320520192));
		Function271 = LoadGL<Delegates.Proc271>(StringTable.dab(-320520159));
		Function272 = LoadGL<Delegates.Proc272>(StringTable.dab(-320520124));
		Function273 = LoadGL<Delegates.Proc273>(StringTable.dab(-320520101));
		Function274 = LoadGL<Delegates.Proc274>(StringTable.dab(-320520066));
		Function275 = LoadGL<Delegates.Proc275>(StringTable.dab(-320520034));
		Function276 = LoadGL<Delegates.Proc276>(StringTable.dab(-320519998));
		Function277 = LoadGL<Delegates.Proc277>(StringTable.dab(-320519973));
		Function278 = LoadGL<Delegates.Proc278>(StringTable.dab(-320519949));
		Function279 = LoadGL<Delegates.Proc279>(StringTable.dab(-320518376));
		Function280 = LoadGL<Delegates.Proc280>(StringTable.dab(-320518344));
		Function281 = LoadGL<Delegates.Proc281>(StringTable.dab(-320518319));
		Function282 = LoadGL<Delegates.Proc282>(StringTable.dab(-320518282));
		Function283 = LoadGL<Delegates.Proc283>(StringTable.dab(-320518258));
		Function284 = LoadGL<Delegates.Proc284>(StringTable.dab(-320518237));
		Function285 = LoadGL<Delegates.Proc285>(StringTable.dab(-320518213));
		Function286 = LoadGL<Delegates.Proc286>(StringTable.dab(-320518191));
		Function287 = LoadGL<Delegates.Proc287>(StringTable.dab(-320518155));
		Function288 = LoadGL<Delegates.Proc288>(StringTable.dab(-320518645));
		Function289 = LoadGL<Delegates.Proc289>(StringTable.dab(-320518619));
		Function290 = LoadGL<Delegates.Proc290>(StringTable.dab(-320518597));
		Function291 = LoadGL<Delegates.Proc291>(StringTable.dab(-320518563));
		Function292 = LoadGL<Delegates.Proc292>(StringTable.dab(-320518537));
		Function293 = LoadGL<Delegates.Proc293>(StringTable.dab(-320518517));
		Function294 = LoadGL<Delegates.Proc294>(StringTable.dab(-320518482));
		Function295 = LoadGL<Delegates.Proc295>(StringTable.dab(-320518451));
		Function296 = LoadGL<Delegates.Proc296>(StringTable.dab(-320518419));
		Function297 = LoadGL<Delegates.Proc297>(StringTable.dab(-320518897));
		Function298 = LoadGL<Delegates.Proc298>(StringTable.dab(-320518877));
		Function299 = LoadGL<Delegates.Proc299>(StringTable.dab(-320518848));
		Function300 = LoadGL<Delegates.Proc300>(StringTable.dab(-320518804));
		Function301 = LoadGL<Delegates.Proc301>(StringTable.dab(-320518764));
		Function302 = LoadGL<Delegates.Proc302>(StringTable.dab(-320518736));
		Function303 = LoadGL<Delegates.Proc303>(StringTable.dab(-320518712));
		Function304 = LoadGL<Delegates.Proc304>(StringTable.dab(-320518694));
		Function305 = LoadGL<Delegates.Proc305>(StringTable.dab(-320518677));
		Function306 = LoadGL<Delegates.Proc306>(StringTable.dab(-320519164));
		Function307 = LoadGL<Delegates.Proc307>(StringTable.dab(-320519139));
		Function308 = LoadGL<Delegates.Proc308>(StringTable.dab(-320519124));
		Function309 = LoadGL<Delegates.Proc309>(StringTable.dab(-320519110));
		Function310 = LoadGL<Delegates.Proc310>(StringTable.dab(-320519084));
		Function311 = LoadGL<Delegates.Proc311>(StringTable.dab(-320519060));
		Function312 = LoadGL<Delegates.Proc312>(StringTable.dab(-320519027));
		Function313 = LoadGL<Delegates.Proc313>(StringTable.dab(-320519002));
		Function314 = LoadGL<Delegates.Proc314>(StringTable.dab(-320518972));
		Function315 = LoadGL<Delegates.Proc315>(StringTable.dab(-320518950));
		Function316 = LoadGL<Delegates.Proc316>(StringTable.dab(-320518915));
		Function317 = LoadGL<Delegates.Proc317>(StringTable.dab(-320517367));
		Function318 = LoadGL<Delegates.Proc318>(StringTable.dab(-320517323));
		Function319 = LoadGL<Delegates.Proc319>(StringTable.dab(-320517300));
		Function320 = LoadGL<Delegates.Proc320>(StringTable.dab(-320517288));
		Function321 = LoadGL<Delegates.Proc321>(StringTable.dab(-320517263));
		Function322 = LoadGL<Delegates.Proc322>(StringTable.dab(-320517245));
		Function323 = LoadGL<Delegates.Proc323>(StringTable.dab(-320517217));
		Function324 = LoadGL<Delegates.Proc324>(StringTable.dab(-320517199));
		Function325 = LoadGL<Delegates.Proc325>(StringTable.dab(-320517174));
		Function326 = LoadGL<Delegates.Proc326>(StringTable.dab(-320517140));
		Function327 = LoadGL<Delegates.Proc327>(StringTable.dab(-320517631));
		Function328 = LoadGL<Delegates.Proc328>(StringTable.dab(-320517595));
		Function329 = LoadGL<Delegates.Proc329>(StringTable.dab(-320517576));
		Function330 = LoadGL<Delegates.Proc330>(StringTable.dab(-320517538));
		Function331 = LoadGL<Delegates.Proc331>(StringTable.dab(-320517505));
		Function332 = LoadGL<Delegates.Proc332>(StringTable.dab(-320517475));
		Function333 = LoadGL<Delegates.Proc333>(StringTable.dab(-320517443));
		Function334 = LoadGL<Delegates.Proc334>(StringTable.dab(-320517432));
		Function335 = LoadGL<Delegates.Proc335>(StringTable.dab(-320517395));
		Function336 = LoadGL<Delegates.Proc336>(StringTable.dab(-320517887));
		Function337 = LoadGL<Delegates.Proc337>(StringTable.dab(-320517851));
		Function338 = LoadGL<Delegates.Proc338>(StringTable.dab(-320517828));
		Function339 = LoadGL<Delegates.Proc339>(StringTable.dab(-320517802));
		Function340 = LoadGL<Delegates.Proc340>(StringTable.dab(-320517783));
		Function341 = LoadGL<Delegates.Proc341>(StringTable.dab(-320517757));
		Function342 = LoadGL<Delegates.Proc342>(StringTable.dab(-320517734));
		Function343 = LoadGL<Delegates.Proc343>(StringTable.dab(-320517700));
		Function344 = LoadGL<Delegates.Proc344>(StringTable.dab(-320517673));
		Function345 = LoadGL<Delegates.Proc345>(StringTable.dab(-320517655));
		Function346 = LoadGL<Delegates.Proc346>(StringTable.dab(-320517638));
		Function347 = LoadGL<Delegates.Proc347>(StringTable.dab(-320518122));
		Function348 = LoadGL<Delegates.Proc348>(StringTable.dab(-320518109));
		Function349 = LoadGL<Delegates.Proc349>(StringTable.dab(-320518081));
		Function350 = LoadGL<Delegates.Proc350>(StringTable.dab(-320518072));
		Function351 = LoadGL<Delegates.Proc351>(StringTable.dab(-320518044));
		Function352 = LoadGL<Delegates.Proc352>(StringTable.dab(-320518029));
		Function353 = LoadGL<Delegates.Proc353>(StringTable.dab(-320518007));
		Function354 = LoadGL<Delegates.Proc354>(StringTable.dab(-320517980));
		Function355 = LoadGL<Delegates.Proc355>(StringTable.dab(-320517966));
		Function356 = LoadGL<Delegates.Proc356>(StringTable.dab(-320517943));
		Function357 = LoadGL<Delegates.Proc357>(StringTable.dab(-320517913));
		Function358 = LoadGL<Delegates.Proc358>(StringTable.dab(-320517902));
		Function359 = LoadGL<Delegates.Proc359>(StringTable.dab(-320516344));
		Function360 = LoadGL<Delegates.Proc360>(StringTable.dab(-320516318));
		Function361 = LoadGL<Delegates.Proc361>(StringTable.dab(-320516281));
		Function362 = LoadGL<Delegates.Proc362>(StringTable.dab(-320516263));
		Function363 = LoadGL<Delegates.Proc363>(StringTable.dab(-320516238));
		Function364 = LoadGL<Delegates.Proc364>(StringTable.dab(-320516204));
		Function365 = LoadGL<Delegates.Proc365>(StringTable.dab(-320516183));
		Function366 = LoadGL<Delegates.Proc366>(StringTable.dab(-320516157));
		Function367 = LoadGL<Delegates.Proc367>(StringTable.dab(-320516124));
		Function368 = LoadGL<Delegates.Proc368>(StringTable.dab(-320516111));
		Function369 = LoadGL<Delegates.Proc369>(StringTable.dab(-320516595));
		Function370 = LoadGL<Delegates.Proc370>(StringTable.dab(-320516577));
		Function371 = LoadGL<Delegates.Proc371>(StringTable.dab(-320516568));
		Function372 = LoadGL<Delegates.Proc372>(StringTable.dab(-320516550));
		Function373 = LoadGL<Delegates.Proc373>(StringTable.dab(-320516521));
		Function374 = LoadGL<Delegates.Proc374>(StringTable.dab(-320516504));
		Function375 = LoadGL<Delegates.Proc375>(StringTable.dab(-320516468));
		Function376 = LoadGL<Delegates.Proc376>(StringTable.dab(-320516448));
		Function377 = LoadGL<Delegates.Proc377>(StringTable.dab(-320516411));
		Function378 = LoadGL<Delegates.Proc378>(StringTable.dab(-320516392));
		Function379 = LoadGL<Delegates.Proc379>(StringTable.dab(-320516355));
		Function380 = LoadGL<Delegates.Proc380>(StringTable.dab(-320516854));
		Function381 = LoadGL<Delegates.Proc381>(StringTable.dab(-320516832));
		Function382 = LoadGL<Delegates.Proc382>(StringTable.dab(-320516804));
		Function383 = LoadGL<Delegates.Proc383>(StringTable.dab(-320516779));
		Function384 = LoadGL<Delegates.Proc384>(StringTable.dab(-320516766));
		// After this final assignment every field has been written once in this call, either with
		// a delegate or with null. No summary check follows, so partial support is left for
		// callers to detect field by field.
		Function385 = LoadGL<Delegates.Proc385>(StringTable.dab(-320516732));
	}

	/// <summary>
	/// Turns a native function name into a delegate of type T, or null when SDL has no address for
	/// the name. T must be one of the delegate types in Delegates. The class constraint allows any
	/// reference type, but Marshal.GetDelegateForFunctionPointer throws ArgumentException for
	/// anything that is not a non-generic delegate type. A null name or empty result simply flows
	/// into the SDL lookup and the null return path. No caching is done, so each call performs a
	/// fresh lookup.
	/// </summary>
	static T LoadGL<T>(string name) where T : class
	{
		// SDL looks the name up in the OpenGL library it has loaded and returns a raw address, or
		// zero when it finds nothing. SDL must already have loaded an OpenGL library, for example
		// by creating a GL window. On some platforms the address returned can depend on the
		// context that is current at lookup time, so loading should happen with the intended
		// context current.
		IntPtr proc = SDL2.SDL.SDL_GL_GetProcAddress(name);
		// A zero address must not reach GetDelegateForFunctionPointer, which rejects IntPtr.Zero
		// with an exception. Returning null here lets one missing function become one null field
		// instead of aborting the whole LoadAllFunctions pass.
		if (proc == IntPtr.Zero)
		{
			return null;
		}
		// The runtime builds a delegate whose Invoke marshals each managed argument according to
		// T's signature and calls the native address. Since these delegate types carry no
		// UnmanagedFunctionPointer attribute, the default platform calling convention is used. The
		// returned delegate holds only the address, so it stays usable only while the native
		// library that owns that address remains loaded.
		return Marshal.GetDelegateForFunctionPointer<T>(proc);
	}

	/// <summary>
	/// Holds one delegate type per Function field, named with the same number. Declarations appear
	/// out of numeric order; only each type's name matters to the fields and to LoadAllFunctions,
	/// so entries here can be rearranged freely. Changing a signature changes what is pushed to
	/// native code on every call through the matching field, and the compiler cannot check it
	/// against the native function.
	/// </summary>
	public static class Delegates
	{
		/// <summary>
		/// Returns a bool produced by the runtime's default bool marshaling of the native return
		/// value, so callers branch on it directly with no integer comparison.
		/// </summary>
		public delegate bool Proc135(uint arg0);

		public delegate void Proc267(vn arg0, uint arg1);

		/// <summary>
		/// A blittable array such as int[] is pinned for the length of the call and passed as the
		/// address of element 0. For an int[4], the native side sees elements at byte offsets 0, 4,
		/// 8 and 12. Values it writes land straight in the managed array. Once the call returns the
		/// pin is released, so the native side must not keep the pointer.
		/// </summary>
		public delegate void Proc189(uint arg0, int[] arg1);

		public delegate bool Proc046(xd arg0);

		public delegate void Proc117(uint arg0);

		/// <summary>
		/// Mixes an in-array with an out int. The out parameter is passed as a pointer to the
		/// caller's variable. Whatever native code stores there is visible after return, and the
		/// variable's previous value is not read in.
		/// </summary>
		public delegate void Proc292(uint arg0, int arg1, uint[] arg2, vn arg3, out int arg4);

		/// <summary>
		/// Single-value parameters of plain numeric type such as int are passed by value. Only the
		/// arrays, strings, out parameters and IntPtr arguments elsewhere in this class involve
		/// pointers.
		/// </summary>
		public delegate void Proc010(wy arg0, vx arg1, int arg2);

		public delegate void Proc029(fw arg0, fw arg1, fw arg2);

		public delegate void Proc231(uint arg0, int[] arg1);

		public delegate void Proc269(int arg0, out uint arg1);

		public delegate void Proc193(uint arg0, uint[] arg1);

		public delegate void Proc323(uint arg0, vn arg1, int arg2);

		/// <summary>
		/// The trailing IntPtr is passed unchanged as a pointer-sized integer: 8 bytes in a 64-bit
		/// process and 4 in a 32-bit one. Unlike arrays, nothing is pinned for the caller. The
		/// memory it addresses must stay valid for as long as native code reads it, for example
		/// through a fixed block, a pinned GCHandle or Marshal.AllocHGlobal. Passing IntPtr.Zero
		/// sends a null pointer, whose meaning is left to the native function.
		/// </summary>
		public delegate void Proc069(wy arg0, int arg1, vn arg2, int arg3, int arg4, int arg5, int arg6, IntPtr arg7);

		public delegate void Proc067(float arg0, bool arg1);

		public delegate void Proc225(uint arg0, uint arg1, uint arg2);

		public delegate void Proc229(uint arg0, int[] arg1);

		public delegate void Proc232(uint arg0, uint[] arg1);

		public delegate void Proc279(vn arg0, vn arg1, uint arg2, int arg3, int arg4);

		public delegate void Proc044(wy arg0, int arg1, vs arg2, out float arg3);

		public delegate void Proc092(vn arg0, uint arg1);

		public delegate void Proc042(wy arg0, vs arg1, out float arg2);

		/// <summary>
		/// The StringBuilder is marshaled as a writable character buffer sized from its Capacity,
		/// and the text up to the first null terminator is copied back after the call. The caller
		/// must set Capacity before calling. If another argument tells native code how much it may
		/// write, that figure must not exceed the Capacity, or the write can run past the buffer.
		/// With Capacity 512, for instance, a size argument of 512 or less stays inside it.
		/// </summary>
		public delegate void Proc382(vn arg0, uint arg1, int arg2, out int arg3, System.Text.StringBuilder arg4);

		public delegate void Proc221(uint arg0, int arg1, int arg2);

		public delegate void Proc183(uint arg0, ushort[] arg1);

		/// <summary>
		/// The IntPtr argument goes through as a raw address with no pinning or copying, so any
		/// managed memory behind it must be pinned by the caller for the duration of the call.
		/// </summary>
		public delegate void Proc385(vh arg0, IntPtr arg1);

		/// <summary>
		/// The string is copied into a temporary null-terminated native buffer that lives only for
		/// this call. For "abc" that means four narrow characters including the terminator. Native
		/// code must not keep the pointer. A null string is passed as a null pointer.
		/// </summary>
		public delegate void Proc109(uint arg0, uint arg1, string arg2);

		public delegate void Proc102(vn arg0, vn arg1, IntPtr arg2);

		public delegate void Proc364(vn arg0, vn arg1, uint[] arg2);

		/// <summary>
		/// A string[] is marshaled as a native array of character pointers. Each pointer refers to
		/// a temporary null-terminated copy of one element, freed after the call. For two strings
		/// the native side receives one block of two pointers. Any count argument passed with it
		/// must not exceed the array's length, since native code only sees the pointers.
		/// </summary>
		public delegate void Proc212(uint arg0, int arg1, string[] arg2, vn arg3);

		public delegate void Proc058(wy arg0, uint arg1);

		public delegate void Proc113(uint arg0);

		public delegate void Proc026(fn arg0, fo arg1);

		public delegate void Proc087(vn arg0, uint arg1);

		public delegate void Proc262(int arg0, uint[] arg1);

		public delegate void Proc371(vn arg0, uint arg1);

		public delegate void Proc147(int arg0, int arg1, float[] arg2);

		/// <summary>
		/// Doubles are passed by value at full 64-bit precision. Delegates that take float instead
		/// narrow the value when the caller converts, before the call is made.
		/// </summary>
		public delegate void Proc171(uint arg0, double arg1, double arg2, double arg3);

		public delegate void Proc226(uint arg0, uint arg1, uint arg2, uint arg3);

		public delegate void Proc218(uint arg0, vn arg1, out int arg2);

		/// <summary>
		/// Combines two values of custom types with a raw IntPtr and trailing ints. As with other
		/// IntPtr arguments, the caller keeps any referenced buffer alive and pinned; the runtime
		/// only forwards the address.
		/// </summary>
		public delegate void Proc299(fu arg0, uint arg1, uint arg2, int arg3, vn arg4, IntPtr arg5, int arg6);

		public delegate void Proc174(uint arg0, float[] arg1);

		public delegate void Proc328(uint arg0, vn arg1, uint[] arg2);

		public delegate void Proc305(IntPtr arg0);

		public delegate void Proc070(wy arg0, int arg1, vn arg2, int arg3, int arg4, int arg5, IntPtr arg6);

		public delegate void Proc162(uint arg0, float[] arg1);

		public delegate void Proc255(vn arg0, int arg1, int[] arg2);

		public delegate void Proc120(uint arg0, int arg1, out int arg2, out uint arg3);

		public delegate void Proc302(vn arg0);

		/// <summary>
		/// The ulong argument is always 64 bits wide, even in a 32-bit process, so a value such as
		/// 4294967296 (2^32) reaches native code intact. IntPtr arguments instead change width with
		/// the process.
		/// </summary>
		public delegate vn Proc306(IntPtr arg0, vn arg1, ulong arg2);

		public delegate void Proc331(uint arg0, vn arg1, out float arg2);

		public delegate void Proc172(uint arg0, double[] arg1);

		public delegate void Proc021(bool arg0);

		public delegate void Proc376(vn arg0, vn arg1, uint arg2, vn arg3, int arg4, string arg5);

		public delegate void Proc211(vn arg0, uint arg1, uint arg2);

		public delegate void Proc264(vn arg0, vn arg1, int arg2, int arg3);

		public delegate void Proc168(uint arg0, float[] arg1);

		public delegate void Proc055(wy arg0, int arg1, int arg2, int arg3, int arg4, int arg5, int arg6, int arg7);

		public delegate void Proc362(vn arg0, vn arg1, uint[] arg2);

		public delegate void Proc215(uint arg0, vn arg1);

		public delegate void Proc104(int arg0, IntPtr arg1);

		public delegate void Proc004(float arg0);

		public delegate void Proc093(int arg0, uint[] arg1);

		public delegate void Proc239(uint arg0, ushort[] arg1);

		public delegate void Proc053(wy arg0, int arg1, vn arg2, int arg3, int arg4, int arg5, int arg6, int arg7);

		/// <summary>
		/// No arguments and no return value: calling it only triggers native side effects. Still,
		/// the field must be non-null, since LoadGL leaves it null when the name is not found.
		/// </summary>
		public delegate void Proc216();

		public delegate void Proc048(int arg0, int arg1, int arg2, int arg3);

		public delegate void Proc043(wy arg0, vs arg1, out int arg2);

		/// <summary>
		/// Two out ints are each passed as a separate pointer. Both are written by the callee, and
		/// both locals must be declared by the caller even if only one result is needed.
		/// </summary>
		public delegate void Proc309(IntPtr arg0, vn arg1, int arg2, out int arg3, out int arg4);

		/// <summary>
		/// byte[] is blittable, so it is pinned and passed by address like the other numeric
		/// arrays; a zero-length array still passes a valid address, while a null array passes a
		/// null pointer.
		/// </summary>
		public delegate void Proc238(uint arg0, byte[] arg1);

		public delegate void Proc025();

		public delegate bool Proc285(uint arg0);

		/// <summary>
		/// An out ulong is written through a pointer to an 8-byte slot, so results above
		/// uint.MaxValue, for example 5000000000, come back intact.
		/// </summary>
		public delegate void Proc335(uint arg0, vn arg1, out ulong arg2);

		public delegate void Proc091(uint arg0, vn arg1, out uint arg2);

		public delegate void Proc345(vn arg0, uint arg1);

		public delegate void Proc366(vn arg0, vn arg1, uint[] arg2);

		public delegate void Proc108(uint arg0, uint arg1);

		public delegate void Proc057(wy arg0, int arg1, int arg2, int arg3, int arg4, int arg5, wb arg6, vq arg7, IntPtr arg8);

		public delegate void Proc122(uint arg0, vn arg1, out int arg2);

		public delegate void Proc357(vn arg0, uint arg1);

		public delegate void Proc241(uint arg0, uint arg1, string arg2);

		public delegate void Proc249(int arg0, int arg1, uint[] arg2);

		/// <summary>
		/// The out bool is filled from the native value after return using the runtime's default
		/// bool conversion, so the caller sees only true or false.
		/// </summary>
		public delegate void Proc035(yj arg0, out bool arg1);

		public delegate void Proc151(int arg0, int arg1, int[] arg2);

		public delegate void Proc149(int arg0, int arg1, float[] arg2);

		public delegate void Proc356(vn arg0, uint[] arg1);

		public delegate void Proc342(uint arg0, vn arg1, bool arg2, uint[] arg3);

		public delegate void Proc244(int arg0, uint arg1, uint arg2);

		public delegate void Proc133(uint arg0, vn arg1, IntPtr arg2);

		public delegate void Proc256(vn arg0, int arg1, uint[] arg2);

		public delegate void Proc139(int arg0, float arg1);

		public delegate void Proc150(int arg0, int arg1, float[] arg2);

		public delegate void Proc274(vn arg0, vn arg1, vn arg2, uint arg3);

		public delegate void Proc200(int arg0, int arg1, bool arg2, float[] arg3);

		public delegate void Proc333(uint arg0, vn arg1);

		public delegate void Proc214(vn arg0, vn arg1);

		public delegate void Proc105(vn arg0, fw arg1, fw arg2, fw arg3);

		public delegate void Proc124(uint arg0, vn arg1, out int arg2);

		public delegate void Proc005(float arg0);

		public delegate void Proc167(uint arg0, float arg1, float arg2);

		public delegate void Proc278(vn arg0, int arg1, vn arg2, int arg3, int arg4);

		public delegate void Proc130(uint arg0, vn arg1, out double arg2);

		public delegate void Proc155(int arg0, int arg1, bool arg2, float[] arg3);

		public delegate void Proc012(wy arg0, int arg1, int arg2, int arg3, int arg4, wb arg5, vq arg6, IntPtr arg7);

		public delegate void Proc110(uint arg0);

		public delegate void Proc383(IntPtr arg0, int arg1, string arg2);

		public delegate void Proc185(uint arg0, double arg1, double arg2, double arg3, double arg4);

		public delegate bool Proc266(uint arg0);

		public delegate void Proc223(uint arg0, int arg1, int arg2, int arg3, int arg4);

		/// <summary>
		/// Several outputs in one call: two out ints, a raw IntPtr and a StringBuilder. The runtime
		/// writes the out ints back and copies the buffer text into the StringBuilder. The IntPtr
		/// is forwarded untouched, so anything written through it appears only in memory the caller
		/// supplied. Capacity must be set on the StringBuilder beforehand, as in the other
		/// buffer-returning delegates.
		/// </summary>
		public delegate void Proc118(uint arg0, uint arg1, int arg2, out int arg3, out int arg4, IntPtr arg5, System.Text.StringBuilder arg6);

		public delegate void Proc052(wy arg0, int arg1, vn arg2, int arg3, int arg4, int arg5, int arg6);

		public delegate void Proc077(fu arg0, int[] arg1, vn arg2, IntPtr arg3, int arg4);

		public delegate void Proc138(uint arg0);

		public delegate void Proc101(vn arg0, vn arg1, out int arg2);

		public delegate void Proc089(vn arg0, vn arg1, out int arg2);

		public delegate void Proc144(int arg0, int arg1, int arg2);

		public delegate void Proc384(IntPtr arg0, int arg1, out int arg2, System.Text.StringBuilder arg3);

		/// <summary>
		/// Ten arguments, the first eight ints, are passed in declared order. Reordering parameters
		/// here without matching the native function would shuffle values silently, since only the
		/// types are checked and all eight share one.
		/// </summary>
		public delegate void Proc277(int arg0, int arg1, int arg2, int arg3, int arg4, int arg5, int arg6, int arg7, vn arg8, vn arg9);

		public delegate void Proc330(uint arg0, vn arg1, out int arg2);

		/// <summary>
		/// sbyte[] is pinned and passed by address like byte[]. Each element is read as a signed
		/// 8-bit value, so -1 and 255 share one bit pattern but mean different things depending on
		/// which array type the caller uses.
		/// </summary>
		public delegate void Proc177(uint arg0, sbyte[] arg1);

		public delegate bool Proc304(IntPtr arg0);

		public delegate void Proc002(yh arg0);

		public delegate void Proc017(int arg0);

		public delegate void Proc050(fu arg0, int arg1, vn arg2, IntPtr arg3);

		public delegate void Proc314(vn arg0, int arg1, vn arg2, int arg3, int arg4, int arg5, bool arg6);

		public delegate void Proc344(uint arg0, vn arg1, bool arg2, uint[] arg3);

		public delegate void Proc156(int arg0, int arg1, bool arg2, float[] arg3);

		/// <summary>
		/// Mixes outputs through typed out parameters, raw IntPtr slots and a StringBuilder, and
		/// also returns a uint. The return value arrives as a plain 32-bit unsigned number. The
		/// IntPtr arguments are forwarded untouched, so any results written through them land only
		/// in buffers the caller allocated and keeps alive.
		/// </summary>
		public delegate uint Proc378(uint arg0, int arg1, IntPtr arg2, IntPtr arg3, out uint arg4, IntPtr arg5, out int arg6, System.Text.StringBuilder arg7);

		public delegate void Proc234(uint arg0, uint[] arg1);

		public delegate void Proc038(yj arg0, out float arg1);

		public delegate void Proc062(fu arg0, uint arg1, uint arg2, int arg3, vn arg4, IntPtr arg5);

		public delegate void Proc348(vn arg0, uint[] arg1);

		public delegate void Proc003(fq arg0, wa arg1);

		public delegate void Proc125(uint arg0, int arg1, out int arg2, System.Text.StringBuilder arg3);

		public delegate void Proc080(vn arg0, int arg1);

		public delegate void Proc098(vn arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3);

		public delegate void Proc358(vn arg0, uint[] arg1);

		public delegate void Proc082(float arg0, float arg1, float arg2, float arg3);

		public delegate void Proc073(wy arg0, int arg1, int arg2, int arg3, wb arg4, int arg5, IntPtr arg6);

		public delegate void Proc251(wy arg0, vx arg1, int[] arg2);

		public delegate void Proc014(yp arg0);

		public delegate void Proc154(int arg0, int arg1, int[] arg2);

		public delegate void Proc094(int arg0, out uint arg1);

		/// <summary>
		/// Passes a string[] and an int[] together. The strings become temporary native copies
		/// freed after return, while the int[] is pinned in place. Both are valid only for this
		/// call.
		/// </summary>
		public delegate void Proc137(uint arg0, int arg1, string[] arg2, int[] arg3);

		public delegate void Proc033(vv arg0);

		public delegate void Proc008(wy arg0, vx arg1, float arg2);

		/// <summary>
		/// The string argument is marshaled to a temporary native copy; the int result comes back
		/// by value, so negative results such as -1 arrive unchanged.
		/// </summary>
		public delegate int Proc242(uint arg0, string arg1);

		public delegate void Proc198(int arg0, int arg1, bool arg2, float[] arg3);

		/// <summary>
		/// Returns a raw address. The runtime neither copies nor frees what it points to. The
		/// caller must interpret it, for example with Marshal.Copy or Marshal.PtrToStringAnsi, and
		/// may use it only while the native side keeps that memory valid.
		/// </summary>
		public delegate IntPtr Proc280(vn arg0, IntPtr arg1, IntPtr arg2, vn arg3);

		/// <summary>
		/// Eleven arguments ending in a raw IntPtr. The IntPtr is the only parameter through which
		/// bulk data can pass, so its buffer must hold as many bytes as native code reads.
		/// </summary>
		public delegate void Proc064(wy arg0, int arg1, int arg2, int arg3, int arg4, int arg5, int arg6, int arg7, wb arg8, vq arg9, IntPtr arg10);

		public delegate void Proc254(wy arg0, vs arg1, out uint arg2);

		public delegate void Proc253(wy arg0, vs arg1, out int arg2);

		public delegate void Proc284(int arg0, out uint arg1);

		public delegate void Proc275(vn arg0, vn arg1, vn arg2, out int arg3);

		public delegate void Proc159(uint arg0, double arg1);

		public delegate void Proc011(wy arg0, vx arg1, int[] arg2);

		public delegate void Proc338(uint arg0, vn arg1, bool arg2, uint[] arg3);

		public delegate void Proc085(int arg0, uint[] arg1);

		public delegate void Proc337(uint arg0, vn arg1, bool arg2, uint arg3);

		/// <summary>
		/// short[] is blittable and pinned like the other numeric arrays. For a short[3], native
		/// code reads element addresses at byte offsets 0, 2 and 4.
		/// </summary>
		public delegate void Proc170(uint arg0, short[] arg1);

		public delegate void Proc283(int arg0, uint[] arg1);

		public delegate void Proc301(vn arg0, int[] arg1, vn arg2, IntPtr arg3, int arg4, int[] arg5);

		public delegate void Proc132(uint arg0, vn arg1, out int arg2);

		public delegate void Proc367(vn arg0, uint arg1);

		public delegate void Proc313(vn arg0, int arg1, vn arg2, int arg3, int arg4, bool arg5);

		public delegate void Proc380();

		public delegate void Proc036(yj arg0, out double arg1);

		public delegate void Proc165(uint arg0, double arg1, double arg2);

		public delegate void Proc355(vn arg0, uint arg1);

		public delegate bool Proc134(uint arg0);

		public delegate void Proc354(vn arg0, uint[] arg1);

		public delegate void Proc336(uint arg0, uint arg1);

		public delegate vn Proc270(vn arg0);

		public delegate void Proc290(vn arg0, vn arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4);

		public delegate void Proc153(int arg0, int arg1, int[] arg2);

		public delegate void Proc049(fu arg0, int arg1, int arg2);

		public delegate void Proc246(int arg0, uint arg1, uint arg2, uint arg3, uint arg4);

		public delegate void Proc217(uint arg0, int arg1, vn arg2, int arg3, IntPtr arg4);

		public delegate void Proc075(vn arg0, vn arg1, vn arg2, vn arg3);

		public delegate void Proc116(uint arg0);

		public delegate bool Proc061(uint arg0);

		public delegate bool Proc260(uint arg0);

		/// <summary>
		/// Takes no arguments and returns a single value of the declared result type, marshaled as
		/// that type's default representation.
		/// </summary>
		public delegate wq Proc037();

		public delegate void Proc184(uint arg0, sbyte[] arg1);

		public delegate void Proc020(bool arg0, bool arg1, bool arg2, bool arg3);

		public delegate void Proc045(wy arg0, int arg1, vs arg2, out int arg3);

		public delegate void Proc119(uint arg0, uint arg1, int arg2, out int arg3, out int arg4, IntPtr arg5, System.Text.StringBuilder arg6);

		public delegate void Proc351(vn arg0, uint arg1);

		public delegate void Proc047(double arg0, double arg1);

		public delegate void Proc083(vn arg0);

		public delegate void Proc315(vn arg0, uint arg1, out float arg2);

		public delegate void Proc291(uint arg0, int arg1, string[] arg2, out uint arg3);

		public delegate bool Proc095(uint arg0);

		/// <summary>
		/// An out long returns a signed 64-bit value through a pointer, so large counts such as
		/// 10000000000 fit without truncation.
		/// </summary>
		public delegate void Proc308(vn arg0, out long arg1);

		public delegate void Proc023(xd arg0);

		public delegate void Proc152(int arg0, int arg1, int[] arg2);

		public delegate void Proc286(fu arg0, int arg1, int arg2, int arg3);

		/// <summary>
		/// Returns a 32-bit unsigned value from a call with no inputs. A result of 0 is a legal
		/// uint that callers must interpret themselves; it is not turned into null or an exception.
		/// </summary>
		public delegate uint Proc111();

		public delegate void Proc145(int arg0, int arg1, int arg2, int arg3);

		public delegate void Proc329(uint arg0, vn arg1, out int arg2);

		public delegate void Proc143(int arg0, int arg1);

		public delegate void Proc063(wy arg0, int arg1, int arg2, int arg3, int arg4, int arg5, int arg6, wb arg7, vq arg8, IntPtr arg9);

		public delegate void Proc081(vn arg0, int[] arg1);

		public delegate void Proc123(uint arg0, int arg1, out int arg2, System.Text.StringBuilder arg3);

		public delegate void Proc072(wy arg0, int arg1, int arg2, int arg3, int arg4, int arg5, wb arg6, int arg7, IntPtr arg8);

		public delegate void Proc339(uint arg0, vn arg1, bool arg2, uint arg3);

		public delegate void Proc078(vn arg0, float arg1);

		public delegate void Proc204(vn arg0, uint arg1, out int arg2);

		/// <summary>
		/// Four shorts passed by value. Callers converting from int must cast explicitly, and
		/// values outside -32768..32767 wrap when cast in an unchecked context.
		/// </summary>
		public delegate void Proc190(uint arg0, short arg1, short arg2, short arg3, short arg4);

		public delegate void Proc140(int arg0, float arg1, float arg2);

		public delegate void Proc205(vn arg0, uint arg1);

		public delegate void Proc206(vn arg0, uint arg1);

		public delegate void Proc076(fu arg0, int[] arg1, int[] arg2, int arg3);

		public delegate void Proc322(uint arg0, uint arg1);

		public delegate void Proc182(uint arg0, uint[] arg1);

		public delegate void Proc373(vn arg0, uint arg1);

		public delegate void Proc235(uint arg0, uint[] arg1);

		public delegate void Proc114(uint arg0);

		public delegate void Proc006(wh arg0, xn arg1);

		public delegate void Proc209();

		public delegate void Proc381(vn arg0, uint arg1, int arg2, string arg3);

		public delegate void Proc175(uint arg0, short arg1, short arg2, short arg3);

		public delegate void Proc136(uint arg0);

		public delegate void Proc281(vn arg0, IntPtr arg1, IntPtr arg2);

		public delegate void Proc365(vn arg0, vn arg1, uint arg2);

		public delegate int Proc121(uint arg0, string arg1);

		public delegate void Proc015(vn arg0);

		public delegate void Proc173(uint arg0, float arg1, float arg2, float arg3);

		public delegate void Proc071(wy arg0, int arg1, int arg2, int arg3, int arg4, int arg5, int arg6, int arg7, wb arg8, int arg9, IntPtr arg10);

		public delegate void Proc220(uint arg0, int arg1);

		public delegate void Proc065(wy arg0, int arg1, int arg2, int arg3, int arg4, int arg5, int arg6, int arg7, int arg8);

		public delegate int Proc127(uint arg0, string arg1);

		public delegate void Proc349(vn arg0, uint arg1);

		public delegate void Proc141(int arg0, float arg1, float arg2, float arg3);

		public delegate void Proc369(vn arg0, uint arg1);

		public delegate void Proc013(wy arg0, int arg1, int arg2, int arg3, int arg4, int arg5, wb arg6, vq arg7, IntPtr arg8);

		public delegate void Proc295(uint arg0, uint arg1, vn arg2, out int arg3);

		public delegate void Proc273(vn arg0, vn arg1, vn arg2, uint arg3, int arg4, int arg5);

		public delegate void Proc272(vn arg0, vn arg1, vn arg2, uint arg3, int arg4);

		public delegate void Proc352(vn arg0, uint[] arg1);

		public delegate void Proc034(int arg0, int arg1, int arg2, int arg3, wb arg4, vq arg5, IntPtr arg6);

		/// <summary>
		/// Four bytes passed by value. A cast from int keeps only the low 8 bits in an unchecked
		/// context, so 256 becomes 0 and 300 becomes 44.
		/// </summary>
		public delegate void Proc180(uint arg0, byte arg1, byte arg2, byte arg3, byte arg4);

		public delegate void Proc288(wy arg0, vn arg1, uint arg2);

		public delegate void Proc068(wy arg0, int arg1, vn arg2, int arg3, int arg4, int arg5, int arg6, int arg7, IntPtr arg8);

		public delegate void Proc196(int arg0, int arg1, bool arg2, float[] arg3);

		public delegate void Proc163(uint arg0, short arg1);

		public delegate void Proc250(int arg0, int arg1, uint[] arg2);

		public delegate void Proc379(vn arg0, uint arg1, int arg2, string arg3);

		public delegate void Proc166(uint arg0, double[] arg1);

		public delegate void Proc265(vn arg0, vn arg1, out int arg2);

		public delegate void Proc258(vn arg0, int arg1, float arg2, int arg3);

		public delegate void Proc079(vn arg0, float[] arg1);

		public delegate void Proc103(xv arg0, xv arg1);

		public delegate void Proc051(float arg0, float arg1);

		public delegate int Proc318(uint arg0, string arg1);

		public delegate void Proc158(uint arg0);

		public delegate void Proc261(vn arg0, uint arg1);

		public delegate void Proc194(uint arg0, ushort[] arg1);

		public delegate void Proc007(int arg0, int arg1, int arg2, int arg3);

		public delegate void Proc041(wy arg0, int arg1, wb arg2, vq arg3, IntPtr arg4);

		public delegate void Proc325(uint arg0, vn arg1, float arg2);

		public delegate void Proc060(int arg0, out uint arg1);

		public delegate void Proc243(int arg0, uint arg1);

		/// <summary>
		/// A uint[] in the middle of the list is pinned like other arrays, while the bool that
		/// follows goes through the runtime's default bool marshaling.
		/// </summary>
		public delegate void Proc375(vn arg0, vn arg1, vn arg2, int arg3, uint[] arg4, bool arg5);

		public delegate void Proc287(fu arg0, int arg1, vn arg2, IntPtr arg3, int arg4);

		public delegate void Proc181(uint arg0, byte[] arg1);

		public delegate void Proc191(uint arg0, short[] arg1);

		public delegate void Proc178(uint arg0, int[] arg1);

		public delegate void Proc213(uint arg0, uint arg1, int arg2, out int arg3, out int arg4, IntPtr arg5, System.Text.StringBuilder arg6);

		public delegate void Proc312(vn arg0, vn arg1, uint arg2, int arg3);

		public delegate void Proc332(uint arg0, vn arg1, out uint arg2);

		public delegate void Proc341(uint arg0, vn arg1, bool arg2, uint arg3);

		public delegate void Proc300(fu arg0, int arg1, vn arg2, IntPtr arg3, int arg4, int arg5);

		public delegate void Proc359(vn arg0, vn arg1, uint arg2);

		public delegate void Proc115(uint arg0, uint arg1);

		public delegate void Proc131(uint arg0, vn arg1, out float arg2);

		public delegate void Proc316(uint arg0, vn arg1);

		public delegate void Proc310(vn arg0, uint arg1, out long arg2);

		public delegate void Proc074(wy arg0, int arg1, IntPtr arg2);

		public delegate void Proc009(wy arg0, vx arg1, float[] arg2);

		public delegate void Proc179(uint arg0, short[] arg1);

		public delegate void Proc024();

		public delegate bool Proc100(vn arg0);

		public delegate void Proc084(int arg0, out uint arg1);

		public delegate void Proc297(uint arg0, uint arg1, uint arg2);

		public delegate void Proc227(uint arg0, uint arg1, uint arg2, uint arg3, uint arg4);

		public delegate void Proc016(float arg0, float arg1, float arg2, float arg3);

		public delegate void Proc257(vn arg0, int arg1, float[] arg2);

		public delegate uint Proc112(fl arg0);

		public delegate void Proc233(uint arg0, uint[] arg1);

		public delegate void Proc236(uint arg0, sbyte[] arg1);

		public delegate void Proc019(uint arg0);

		public delegate void Proc203(vn arg0, uint arg1, out bool arg2);

		public delegate bool Proc086(uint arg0);

		public delegate void Proc372(vn arg0, uint[] arg1);

		public delegate void Proc240(uint arg0, int arg1, out uint arg2);

		public delegate void Proc059(int arg0, uint[] arg1);

		public delegate void Proc245(int arg0, uint arg1, uint arg2, uint arg3);

		public delegate void Proc210(vn arg0, uint arg1, uint arg2, IntPtr arg3, IntPtr arg4);

		public delegate void Proc128(uint arg0, int arg1, out float arg2);

		public delegate void Proc208(vn arg0);

		/// <summary>
		/// Returns a raw pointer. IntPtr.Zero is a possible result, and callers should check for it
		/// before reading through the address with Marshal methods.
		/// </summary>
		public delegate IntPtr Proc040(xw arg0);

		public delegate void Proc353(vn arg0, uint arg1);

		public delegate void Proc097(vn arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3);

		public delegate void Proc268(int arg0, uint[] arg1);

		public delegate void Proc361(vn arg0, vn arg1, uint arg2);

		public delegate void Proc368(vn arg0, uint[] arg1);

		public delegate void Proc031(wg arg0, float arg1);

		public delegate void Proc106(vn arg0, xp arg1, int arg2, uint arg3);

		public delegate IntPtr Proc099(vn arg0, vn arg1);

		public delegate void Proc289(uint arg0);

		/// <summary>
		/// Returns text through a StringBuilder sized from its Capacity, plus a length through the
		/// out int. Only the characters before the first null terminator are copied into the
		/// StringBuilder.
		/// </summary>
		public delegate void Proc296(uint arg0, uint arg1, int arg2, out int arg3, System.Text.StringBuilder arg4);

		public delegate void Proc343(uint arg0, vn arg1, bool arg2, uint arg3);

		public delegate void Proc164(uint arg0, short[] arg1);

		public delegate void Proc028(xp arg0, int arg1, uint arg2);

		public delegate void Proc169(uint arg0, short arg1, short arg2);

		public delegate void Proc363(vn arg0, vn arg1, uint arg2);

		public delegate void Proc370(vn arg0, uint[] arg1);

		public delegate void Proc161(uint arg0, float arg1);

		public delegate void Proc230(uint arg0, int[] arg1);

		public delegate void Proc157(int arg0, int arg1, bool arg2, float[] arg3);

		public delegate void Proc311(vn arg0, vn arg1, out long arg2);

		public delegate void Proc176(uint arg0, short[] arg1);

		public delegate void Proc192(uint arg0, byte[] arg1);

		public delegate void Proc228(uint arg0, int[] arg1);

		public delegate void Proc160(uint arg0, double[] arg1);

		public delegate void Proc030(yq arg0);

		public delegate void Proc096(vn arg0, IntPtr arg1, IntPtr arg2, vn arg3);

		public delegate void Proc199(int arg0, int arg1, bool arg2, float[] arg3);

		/// <summary>
		/// MarshalAs FunctionPtr makes the runtime create a native-callable entry point for the
		/// managed DebugMessageProc instance and pass its address. That entry point works only
		/// while the delegate object is reachable. The caller must keep the delegate in a field for
		/// as long as native code may call it; if the garbage collector reclaims it, a later native
		/// call jumps to freed code. The IntPtr argument is forwarded unchanged.
		/// </summary>
		public delegate void Proc377([MarshalAs(UnmanagedType.FunctionPtr)] DebugMessageProc arg0, IntPtr arg1);

		public delegate void Proc186(uint arg0, double[] arg1);

		public delegate void Proc298(fu arg0, int arg1, vn arg2, IntPtr arg3, int arg4);

		public delegate void Proc018(double arg0);

		public delegate void Proc219(uint arg0, vn arg1, out uint arg2);

		public delegate void Proc252(wy arg0, vx arg1, uint[] arg2);

		public delegate void Proc346(vn arg0, uint[] arg1);

		public delegate void Proc142(int arg0, float arg1, float arg2, float arg3, float arg4);

		public delegate void Proc263(int arg0, out uint arg1);

		public delegate void Proc347(vn arg0, uint arg1);

		/// <summary>
		/// The IntPtr result is a raw address the runtime does not own. Releasing or reading it is
		/// up to the caller, and a zero result must be checked before use.
		/// </summary>
		public delegate IntPtr Proc259(vn arg0, uint arg1);

		public delegate void Proc224(uint arg0, uint arg1);

		public delegate void Proc247(int arg0, int arg1, uint[] arg2);

		public delegate void Proc039(yj arg0, out int arg1);

		public delegate void Proc271(vn arg0, vn arg1, vn arg2, uint arg3, int arg4);

		public delegate void Proc276(vn arg0);

		public delegate void Proc001(yg arg0);

		public delegate void Proc107(vn arg0, uint arg1);

		public delegate void Proc201(int arg0, int arg1, bool arg2, float[] arg3);

		public delegate void Proc146(int arg0, int arg1, int arg2, int arg3, int arg4);

		public delegate void Proc202(uint arg0, bool arg1, bool arg2, bool arg3, bool arg4);

		public delegate void Proc195(uint arg0, int arg1, vn arg2, bool arg3, int arg4, IntPtr arg5);

		public delegate void Proc027(yt arg0);

		public delegate bool Proc321(uint arg0);

		public delegate void Proc282(uint arg0);

		public delegate void Proc327(uint arg0, vn arg1, int[] arg2);

		public delegate void Proc360(vn arg0, vn arg1, uint[] arg2);

		public delegate void Proc188(uint arg0, float[] arg1);

		public delegate void Proc222(uint arg0, int arg1, int arg2, int arg3);

		public delegate void Proc022(xd arg0);

		public delegate void Proc237(uint arg0, short[] arg1);

		public delegate void Proc324(uint arg0, vn arg1, int[] arg2);

		/// <summary>
		/// Sends a string as a temporary native copy and returns a uint by value. A result of 0
		/// comes back as a plain number with no special handling.
		/// </summary>
		public delegate uint Proc294(uint arg0, string arg1);

		public delegate void Proc187(uint arg0, float arg1, float arg2, float arg3, float arg4);

		public delegate void Proc293(uint arg0, uint arg1, int arg2, out int arg3, System.Text.StringBuilder arg4);

		public delegate void Proc066(vn arg0);

		public delegate void Proc148(int arg0, int arg1, float[] arg2);

		public delegate void Proc374(vn arg0, uint[] arg1);

		public delegate void Proc317(uint arg0, uint arg1, uint arg2, string arg3);

		public delegate void Proc126(uint arg0, int arg1, out int arg2, System.Text.StringBuilder arg3);

		public delegate void Proc088(vn arg0);

		public delegate void Proc319(int arg0, out uint arg1);

		public delegate IntPtr Proc303(vn arg0, vn arg1);

		public delegate void Proc090(uint arg0, vn arg1, out int arg2);

		public delegate void Proc129(uint arg0, int arg1, out int arg2);

		public delegate void Proc032(wg arg0, int arg1);

		public delegate void Proc054(wy arg0, int arg1, int arg2, int arg3, int arg4, int arg5);

		public delegate void Proc350(vn arg0, uint[] arg1);

		public delegate void Proc326(uint arg0, vn arg1, float[] arg2);

		public delegate void Proc197(int arg0, int arg1, bool arg2, float[] arg3);

		public delegate void Proc320(int arg0, uint[] arg1);

		public delegate bool Proc207(vn arg0, uint arg1);

		public delegate void Proc334(uint arg0, vn arg1, out long arg2);

		/// <summary>
		/// Like Proc306 it takes an IntPtr, a value of custom type and a ulong, but it returns
		/// nothing. Results can only reach managed code through memory the IntPtr addresses.
		/// </summary>
		public delegate void Proc307(IntPtr arg0, vn arg1, ulong arg2);

		public delegate void Proc056(wy arg0, int arg1, int arg2, int arg3, wb arg4, vq arg5, IntPtr arg6);

		public delegate void Proc248(int arg0, int arg1, uint[] arg2);

		/// <summary>
		/// Last declaration in the class. Like the others of its shape, it pins the uint[] for the
		/// call and passes the bool with default marshaling.
		/// </summary>
		public delegate void Proc340(uint arg0, vn arg1, bool arg2, uint[] arg3);
	}

	/// <summary>
	/// Shape of the managed method that native code calls back. The message arrives as a raw
	/// IntPtr, not a string, so the handler converts it itself, for example with
	/// Marshal.PtrToStringAnsi(message, length). Both message and userParam are valid only during
	/// the call, so the handler should copy the text before returning. Exceptions thrown inside the
	/// handler would have to cross native frames, so it should catch them rather than let them
	/// escape.
	/// </summary>
	public delegate void DebugMessageProc(vn source, vn type, uint id, vn severity, int length, IntPtr message, IntPtr userParam);
}
