/*
 * Decodes a Base64 licence payload into status flags and option fields, then works out whether the
 * component may run. The constructors set defaults, and a key arrives through the full
 * constructor, SetLicenseKey or LoadFromStream, each of which ends in Validate. Validate reads the
 * payload fields in a fixed order, each gated by a flag bit, may match a machine signature, and
 * then hands off to ApplyUsagePolicy. The state field gathers the flags read from the key, while
 * runtime holds the outcome flags. The static usage counter and verified flag are shared by every
 * instance in the process.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Globalization;
using System.Reflection;
using DravoTec.WinForms;

namespace DravoTec.WinForms.Internal
{
	internal sealed partial class LicenseChecker : License, ILicense
	{
		internal const string KeySeed = "a1878e2052c08dce";
		const int ReservedValue = 6;
		const LicenseStatus TrialFlags = (LicenseStatus)0x00000005;
		const LicenseStatus LockedFlags = (LicenseStatus)0x12000000;
		const LicenseStatus GraceFlags = (LicenseStatus)0x20100000;
		const LicenseStatus PendingFlag = (LicenseStatus)0x02000000;
		const LicenseStatus RestrictedFlag = (LicenseStatus)0x10000000;
		/// <summary>
		/// Static fields shared across instances: verified makes the signature match run at most
		/// once per process, and usageCounted switches on the throttling in TryCountUsage.
		/// </summary>
		static bool usageCounted;
		static int usageCount = 0;
		static bool verified;
		System.Type type;
		string key;
		LicenseStatus state;
		LicenseStatus runtime;
		DateTime startDate;
		int machineId;
		int trialDays;
		int graceDays;
		char primaryCode;
		char secondaryCode;
		String message;
		LicenseKind kind;
		string trialMessage;
		string expirationMessage;
		string tag;
		string extra;
		string signature;
		string caller;
		string callerApp;

		/// <summary>
		/// Chains to the type-only constructor for its defaults, ORs any extra flags into runtime,
		/// and validates at once; force requires a signature match.
		/// </summary>
		public LicenseChecker(System.Type type, string key, bool force, LicenseStatus flags) : this(type) {
			this.key = key;
			if (flags != 0) {
				this.runtime |= flags;
			}
			Validate(force, null);
		}

		public LicenseChecker(System.Type type)
		{
			this.type = type;
			runtime = LicenseStatus.w;
			trialDays = 30;
			primaryCode = 'T';
			secondaryCode = 'T';
			kind = LicenseKind.d;
		}
		public void LoadFromStream(Stream stream)
		{
			string t;
			bool failed = true;

			// Header lines are skipped up to the first empty line, and everything after it is the
			// key; if the stream ends first or reading throws, failed stays true and the key is
			// left unchanged.
			var s = new StreamReader(stream);
			try {
				do {
					t = s.ReadLine();
				} while (t != null && t.Length != 0);
				failed = t == null;
			} catch {
			}

			if (!failed) {
				SetLicenseKey(s.ReadToEnd());
			}
			s.Close();
		}

		public void SetLicenseKey(string data)
		{
			key = data;
			Validate(false, null);
		}

		public override string LicenseKey {
			get {
				return key;
			}
		}

		/// <summary>
		/// Dispose License
		/// </summary>
		public override void Dispose()
		{
		}
		internal void Validate(bool force, string name)
		{
			signature = null;
			caller = null;
			callerApp = null;

			// Both fields are marked before any check, so every early return below leaves runtime
			// carrying Invalid.
			state |= LicenseStatus.w;
			runtime |= LicenseStatus.Invalid;

			if (key == null) {
				return;
			}

			bool trial = false;
			string encodedKey;
			// A non-null name selects keyed verification; only the type-based check can report a
			// trial.
			if (name != null) {
				if (!LicenseHelper.VerifyKeyedLicense(name, key, out encodedKey, ref runtime)) {
					return;
				}
			} else {
				if (!LicenseHelper.VerifyLicenseForType(type, key, out encodedKey, out trial, ref runtime)) {
					return;
				}
			}

			byte[] u;
			try {
				u = Convert.FromBase64String(encodedKey);
			} catch {
				return;
			}

			var m = new MemoryStream(u, false);
			var b = new BinaryReader(m);
			b.ReadInt32();

			// previous is kept so that a v record replaces the first flag word with a second one
			// instead of adding to it.
			LicenseStatus previous = state;
			state = (LicenseStatus)(((int)state) | b.ReadInt32());

			if ((state & LicenseStatus.v) != 0) {
				b.ReadDouble();
				b.ReadInt32();
				b.ReadString();
				// A count above 1 sets runtime to exactly v and ends validation.
				if (b.ReadInt32() > 1) {
					runtime = LicenseStatus.v;
					return;
				}
				state = (LicenseStatus)(((int)previous) | b.ReadInt32());
			}

			// When u is set, runtime is taken straight from the payload and nothing more is read.
			if ((state & LicenseStatus.u) != 0) {
				runtime = (LicenseStatus)b.ReadInt32();
				return;
			}

			// Each flag gates one field, and the reads must follow the payload's order, because
			// skipping or reordering a read shifts every later field.
			if ((state & LicenseStatus.Expired) != 0)
				startDate = AxisFormatHelper.a(b.ReadDouble());	// utc start of key

			if ((state & LicenseStatus.b) != 0)
				machineId = b.ReadInt32();

			// A trialDays of zero means no trial, and ILicense.Trial reports exactly that.
			if ((state & LicenseStatus.c) != 0)
				trialDays = b.ReadInt32();
			else
				trialDays = 0;			// no trial

			if ((state & LicenseStatus.d) != 0)
				b.ReadInt32();

			if ((state & LicenseStatus.e) != 0)
				tag = b.ReadString();

			if ((state & LicenseStatus.f) != 0)
				b.ReadString();

			if ((state & LicenseStatus.g) != 0)
				extra = b.ReadString();

			if ((state & LicenseStatus.j) != 0)
				b.ReadInt32();

			if ((state & LicenseStatus.i) != 0) {
				string code = b.ReadString();
				if (code != null && code.Length > 0)
					primaryCode = code[0];
			}

			// A graceDays of zero makes IsGraceExpired always false.
			if ((state & LicenseStatus.k) != 0)
				graceDays = b.ReadInt32();
			else
				graceDays = 0;

			if ((state & LicenseStatus.r) != 0) {
				b.ReadString();
				b.ReadInt32();
			}

			if ((state & LicenseStatus.h) != 0)
				b.ReadString();

			if ((state & LicenseStatus.m) != 0) {
				string code = b.ReadString();
				if (code != null && code.Length > 0)
					secondaryCode = code[0];
			}

			if ((state & LicenseStatus.l) != 0)
				signature = b.ReadString();

			if ((state & LicenseStatus.n) != 0)
				b.ReadString();

			if ((state & LicenseStatus.o) != 0)
				kind = (LicenseKind)b.ReadInt32();
			else
				kind = LicenseKind.a;

			if ((state & LicenseStatus.p) != 0)
				trialMessage = b.ReadString();

			if ((state & LicenseStatus.q) != 0)
				expirationMessage = b.ReadString();

			// A trial reported by the type check overrides the payload with a 60-day trial and
			// both TrialFlags bits.
			if (trial) {
				trialDays = 60;
				state |= TrialFlags;
			}

			// Reaching this point means the payload parsed, so the earlier Invalid mark is
			// cleared.
			runtime = (LicenseStatus)0;
			state |= LockedFlags;
			b.Close();
			m.Close();

			// The signature is matched only when forced or when t is set. A failure under t
			// without force falls back to grace flags instead of rejecting, and t with no
			// signature also gets grace flags.
			if ((force || (state & LicenseStatus.t) != 0) && signature != null) {
				if (!verified) {
					if (!SystemInfo.MatchLicenseKey(state, signature, ref runtime)) {
						if ((state & LicenseStatus.t) == 0 || force) {
							runtime |= LicenseStatus.l;
							return;
						}
						state |= GraceFlags;
					}
					verified = true;
				}
			} else if ((state & LicenseStatus.t) != 0 && signature == null) {
				state |= GraceFlags;
			}

			caller = GetExtraValue("caller");
			callerApp = GetExtraValue("callerApp");
			ApplyUsagePolicy();
		}
		/// <summary>
		/// Returns at once unless state carries Invalid. After grace expiry the expiration message
		/// overrides the trial message, and the kind must include c instead of b or RestrictedFlag
		/// is dropped.
		/// </summary>
		internal void ApplyUsagePolicy()
		{
			if ((state & LicenseStatus.Invalid) == 0) {
				return;
			}

			state &= ~PendingFlag;
			bool x = IsGraceExpired();

			if ((state & LicenseStatus.p) != 0) {
				message = trialMessage;
			}
			if (x) {
				message = expirationMessage;
			}

			LicenseKind required = x ? LicenseKind.c : LicenseKind.b;
			if ((kind & required) == 0) {
				state &= ~RestrictedFlag;
			}

			// Both TrialFlags bits must be set for the trial window to apply.
			if ((state & TrialFlags) == TrialFlags && !IsWithinPeriod(trialDays)) {
				runtime = LicenseStatus.Expired;
				return;
			}

			if ((state & LicenseStatus.aa) != 0) {
				runtime = LicenseStatus.aa;
				return;
			}

			state |= LicenseStatus.Invalid;
			runtime = (LicenseStatus)0;
		}
		/// <summary>
		/// Both ends are inclusive: with days 30, it is true from startDate through startDate plus
		/// 30 days and false before startDate.
		/// </summary>
		internal bool IsWithinPeriod(int days)
		{
			DateTime now = DateTime.Now;
			return now >= startDate && now <= startDate.AddDays(days);
		}

		internal bool IsGraceExpired()
		{
			if (graceDays <= 0) {
				return false;
			}

			return !IsWithinPeriod(graceDays);
		}

		/// <summary>
		/// For extra "caller=abc;callerApp=xyz" and id "caller", the match is at 0, the end is the
		/// ';' at 10, and the start moves to 7, which gives "abc". A value with no ';' after it
		/// runs to the end of the string.
		/// </summary>
		internal string GetExtraValue(string id)
		{
			int start;
			if (extra != null)
				start = extra.IndexOf(string.Format(CultureInfo.InvariantCulture, "{0}=", id));
			else
				start = -1;
			if (start == -1)
				return null;
			int end = extra.IndexOf(';', start);
			if (end == -1)
				end = extra.Length;
			start = start + id.Length + 1;
			return extra.Substring(start, end - start);
		}

		/// <summary>
		/// A graceDays of -1 always refuses. Otherwise a signature match with t forced on sets v,
		/// so later calls return true early.
		/// </summary>
		internal bool TryActivate(bool device)
		{
			if (graceDays == -1) {
				return false;
			}

			if (!device && (state & LicenseStatus.t) == 0) {
				return true;
			}

			if ((state & LicenseStatus.aa) != 0) {
				return false;
			}

			if ((state & LicenseStatus.v) != 0) {
				return true;
			}

			LicenseStatus o = 0;
			if (signature == null) {
				return false;
			}

			if (!SystemInfo.MatchLicenseKey(state | LicenseStatus.t, signature, ref o)) {
				return false;
			}

			state |= LicenseStatus.v;
			return true;
		}
		internal LicenseChecker CreateClone()
		{
			return (LicenseChecker)this.MemberwiseClone();
		}
		/// <summary>
		/// When u is true a clone is changed, otherwise this instance is. When the verified flag is
		/// not granted, it is removed only from runtime.
		/// </summary>
		internal LicenseChecker CreateLicenseCopy(bool u, bool t)
		{
			LicenseChecker n;

			if (u) {
				n = CreateClone();
			} else {
				n = this;
			}

			if (t || TryCountUsage()) {
				n.SetVerifiedFlag();
				return n;
			}

			n.runtime &= ~LicenseStatus.aa;

			return n;
		}
		internal bool IsRuntimeEnabled()
		{
			return (runtime & LicenseStatus.aa) != 0;
		}

		/// <summary>
		/// While counting is off, this always returns true. Once counting is on, calls 1 to 4
		/// return false and the fifth returns true and turns counting off. usageCount is never
		/// reset, so the next round succeeds at 10.
		/// </summary>
		internal bool TryCountUsage()
		{
			if (!usageCounted) {
				return true;
			}

			++usageCount;
			if (usageCount % 5 != 0) {
				return false;
			}

			usageCounted = false;
			return true;
		}

		internal void SetVerifiedFlag()
		{
			state |= LicenseStatus.aa;
			runtime |= LicenseStatus.aa;
		}

		internal void ClearVerifiedFlag()
		{
			state &= ~LicenseStatus.aa;
			runtime &= ~LicenseStatus.aa;
		}

		internal LicenseStatus GetRuntimeFlags()
		{
			return runtime;
		}
		internal void SetRuntimeFlags(LicenseStatus value)
		{
			runtime = value;
		}
		internal LicenseStatus GetStateFlags()
		{
			return state;
		}
		internal void SetStateFlags(LicenseStatus value)
		{
			state = value;
		}
		internal static bool GetUsageCounted()
		{
			return usageCounted;
		}
		internal static void SetUsageCounted(bool value)
		{
			usageCounted = value;
		}
		internal void ClearLicenseKey()
		{
			key = null;
		}
		internal char GetPrimaryCode()
		{
			return primaryCode;
		}
		internal char GetSecondaryCode()
		{
			return secondaryCode;
		}
		string ILicense.Extra {
			get {
				return extra;
			}
		}
		bool ILicense.Trial {
			get {
				return trialDays != 0;
			}
		}
		bool ILicense.Expired {
			get {
				return !IsWithinPeriod(trialDays);
			}
		}
		string ILicense.Serial {
			get {
				return BuildSerial();
			}
		}
		string ILicense.Message {
			get {
				return message;
			}
		}
		/// <summary>
		/// Truncation toward zero plus one: 2.5 days left gives 3, and -0.5 gives 1.
		/// </summary>
		int ILicense.DaysRemaining {
			get {
				DateTime n = DateTime.Now;
				DateTime c = startDate.AddDays(trialDays);
				return (int)(c - n).TotalDays + 1;
			}
		}
		/// <summary>
		/// The serial is tag followed by six pairs: a digit of the zero-padded machineId read left
		/// to right, then a character of y read from index 5 down to 0. The multiplier 13*27*17 is
		/// 5967, and the product is multiplied by each tag byte until a zero byte.
		/// </summary>
		internal String BuildSerial()
		{
			string y;
			string x;
			uint gf;

			var ci = CultureInfo.InvariantCulture;

			var w = machineId.ToString(ci).PadLeft(6, '0');

			gf = (uint)(machineId * 13 * 27 * 17);

			var enc = new ASCIIEncoding();
			byte[] nt;
			nt = enc.GetBytes(tag);
			for (int i = 0; i < nt.Length && nt[i] != 0; i++) {
				gf *= nt[i];
			}
			y = gf.ToString(ci).PadLeft(6, '0');

			string serial = tag;

			int ws;
			ws = 0;
			while (ws < 6) {
				x = w.Substring(ws, 1);
				serial = serial.Insert(serial.Length, x);
				string h;
				h = y.Substring(6 - ws - 1, 1);
				serial = serial.Insert(serial.Length, h);
				ws++;
			}
			return serial;
		}
		internal void ValidateCaller(Type t)
		{
			// callerApp is compared with the entry assembly's public key token first; caller is
			// consulted only when AxisFormatHelper.c is true for callerApp. A mismatch sets ao.
			if (!AxisFormatHelper.c(callerApp)) {
				if (callerApp != LicenseHelper.GetPublicKeyToken(Assembly.GetEntryAssembly()))
					runtime |= LicenseStatus.ao;
			} else if (!AxisFormatHelper.c(caller)) {
				if (caller != LicenseHelper.FindCallerAssemblyKey(t, null))
					runtime |= LicenseStatus.ao;
			}
		}

		/// <summary>
		/// Returns true when AxisFormatHelper.c holds for s1 or the strings are equal; otherwise it
		/// sets ao in runtime and returns false.
		/// </summary>
		bool MatchesKey(string s1, string s2)
		{
			if (AxisFormatHelper.c(s1))
			{
				return true;
			}
			if (s1 == s2)
			{
				return true;
			}

			runtime |= LicenseStatus.ao;
			return false;
		}
	}
}
