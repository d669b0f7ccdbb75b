// Stand-in for the broker's login and session service: users from data/users.json, password login, the second
// factor (security questions, TOTP per RFC 6238, e-mail OTP written to stdout), question and TOTP set-up, password
// change and reset, profile, logout. Changes are kept in memory only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

sealed class User
{
    public string login_id, client_id, password, name, email, pan, twofa_type, totp_secret;
    public bool twofa_enabled, reset_two_fa, reset_password;
    public Dictionary<int, string> answers = new();
    public List<string> exchanges = new();
    /// <summary>The starting balance, demat holdings and carried-forward positions.</summary>
    public decimal cash;
    public List<Lot> holdings = new(), positions = new();
    /// <summary>A TOTP secret handed out by the set-up, active once a code from it is validated.</summary>
    [JsonIgnore] public string NewSecret;
    [JsonIgnore] public decimal PaidIn, PaidOut;
}

sealed class Session
{
    public string Token;
    public User User;
}

/// <summary>A login that passed the password and waits for its second factor.</summary>
sealed class Pending
{
    public string Token, Type, Otp;
    public User User;
    public List<int> Asked;
}

static class Accounts
{
    static readonly object Lock = new();
    static readonly Dictionary<string, Session> Sessions = new();
    static readonly Dictionary<string, Pending> Pendings = new();
    static JArray _questions;
    static Dictionary<string, User> _users;

    public static void Load(string path)
    {
        var j = JObject.Parse(File.ReadAllText(path));
        _questions = (JArray)j["questions"];
        _users = j["users"].ToObject<List<User>>().ToDictionary(u => u.login_id, StringComparer.OrdinalIgnoreCase);
    }

    public static Session SessionOf(string header)
    {
        lock (Lock) return Sessions.GetValueOrDefault(header.Split(',')[0].Trim());
    }

    public static User UserOf(string clientId)
    {
        lock (Lock) return _users.Values.FirstOrDefault(u => Same(u.client_id, clientId));
    }

    static string NewToken() => Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();

    static bool Same(string a, string b) => string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);

    public static void Map(WebApplication app)
    {
        Rest.Api(app, "POST", "v3/user/login", false, (c, b, _) => Login(b));
        Rest.Api(app, "POST", "v3/user/twofa", false, (c, b, _) => Answers(b));
        Rest.Api(app, "POST", "v3/user/validatetotp", false, (c, b, _) => ValidateTotp(b));
        Rest.Api(app, "POST", "v3/user/email/validate_otp", false, (c, b, _) => ValidateOtp(b));
        Rest.Api(app, "POST", "v2/set2fa", false, (c, b, _) => SetQuestions(b, SessionOf(c.Request.Headers["X-Authorization-Token"].ToString())));
        Rest.Api(app, "POST", "v2/forgotpassword", false, (c, b, _) => Identify(b, u =>
        {
            u.password = Convert.ToBase64String(RandomNumberGenerator.GetBytes(6));
            u.reset_password = true;
            Console.WriteLine($"new password for {u.login_id}: {u.password}");
            return "A new password has been sent to your registered e-mail";
        }));
        Rest.Api(app, "POST", "v2/reset2fa", false, (c, b, _) => Identify(b, u =>
        {
            u.reset_two_fa = true;
            return "Security questions reset, set new ones at the next login";
        }));
        Rest.Api(app, "POST", "v2/changepassword", true, (c, b, s) => ChangePassword(b, s.User));
        Rest.Api(app, "POST", "v3/user/totp", true, (c, b, s) => SetupTotp(b, s.User));
        Rest.Api(app, "POST", "v3/user/resettotp", false, (c, b, _) => ResetTotp(b));
        Rest.Api(app, "GET", "v2/profile", true, (c, b, s) => Rest.Ok("", Profile(s.User)));
        Rest.Api(app, "DELETE", "v2/logout", true, (c, b, s) =>
        {
            lock (Lock) Sessions.Remove(s.Token);
            return Rest.Ok("Logged out successfully");
        });
    }

    static JObject Profile(User u) => new()
    {
        ["login_id"] = u.login_id, ["client_id"] = u.client_id, ["name"] = u.name, ["email"] = u.email, ["pan"] = u.pan,
        ["exchanges"] = JArray.FromObject(u.exchanges), ["twofa_type"] = u.twofa_type, ["totp_enabled"] = u.totp_secret != null,
    };

    static IResult Login(JObject b)
    {
        string id = (string)b["login_id"], password = (string)b["password"];
        if (string.IsNullOrEmpty(id) || password == null) return Rest.Detail("login_id and password are required");
        lock (Lock)
        {
            if (!_users.TryGetValue(id, out var u) || u.password != password) return Rest.Error("Invalid login id or password");
            var data = new JObject
            {
                ["login_id"] = u.login_id, ["auth_token"] = "", ["alert"] = "", ["reset_password"] = u.reset_password,
                ["twofa_enabled"] = u.twofa_enabled, ["exchanges"] = JArray.FromObject(u.exchanges), ["twofa"] = new JObject(),
            };
            // Question users with fewer than two answers have to set their questions first.
            bool reset = u.reset_two_fa || (u.twofa_type == "question" && u.answers.Count < 2);
            data["reset_two_fa"] = u.twofa_enabled && reset;
            if (!u.twofa_enabled)
            {
                data["auth_token"] = Open(u);
                return Rest.Ok("Login successful", data);
            }
            // A PIN account keeps its type through a reset; setting the questions turns its login to them.
            var p = new Pending { Token = NewToken(), User = u, Type = reset && u.twofa_type != "PIN" ? "question" : u.twofa_type, Asked = new List<int>() };
            if (reset) p.Asked = _questions.Select(q => (int)q["question_id"]).ToList();
            else if (p.Type == "question") p.Asked = u.answers.Keys.OrderBy(_ => Random.Shared.Next()).Take(2).OrderBy(k => k).ToList();
            if (p.Type == "email_otp")
            {
                p.Otp = Random.Shared.Next(0, 1000000).ToString("D6");
                Console.WriteLine($"e-mail OTP for {u.login_id}: {p.Otp}");
            }
            Pendings[p.Token] = p;
            data["twofa"] = new JObject
            {
                ["type"] = p.Type, ["twofa_token"] = p.Token,
                ["questions"] = new JArray(_questions.Where(q => p.Asked.Contains((int)q["question_id"]))),
            };
            return Rest.Ok("Login successful, second factor required", data);
        }
    }

    static string Open(User u)
    {
        var s = new Session { Token = NewToken(), User = u };
        Sessions[s.Token] = s;
        return s.Token;
    }

    /// <summary>The pending login named by twofa_token, if it belongs to login_id and waits for this factor.</summary>
    static Pending PendingOf(JObject b, string type)
    {
        var p = Pendings.GetValueOrDefault((string)b["twofa_token"] ?? "");
        return p != null && Same(p.User.login_id, (string)b["login_id"]) && Same(p.Type, type) ? p : null;
    }

    static IResult Finish(Pending p, string message)
    {
        Pendings.Remove(p.Token);
        var u = p.User;
        return Rest.Ok(message, new JObject
        {
            ["auth_token"] = Open(u), ["login_id"] = u.login_id, ["reset_password"] = u.reset_password, ["reset_two_fa"] = u.reset_two_fa,
            ["exchanges"] = JArray.FromObject(u.exchanges),
        });
    }

    static IResult Answers(JObject b)
    {
        lock (Lock)
        {
            var p = PendingOf(b, "question");
            if (p == null) return Rest.Error("Invalid or expired twofa token");
            if (p.User.reset_two_fa) return Rest.Error("Security questions must be set first");
            var given = new Dictionary<int, string>();
            foreach (var a in b["twofa"] as JArray ?? new JArray()) given[(int?)a["question_id"] ?? 0] = (string)a["answer"];
            var check = p.Asked.Where(p.User.answers.ContainsKey).ToList();
            if (check.Count == 0 || check.Any(q => !given.TryGetValue(q, out var a) || !Same(a, p.User.answers[q])))
                return Rest.Error("Incorrect answers, please try again");
            return Finish(p, "correct answers");
        }
    }

    static IResult ValidateTotp(JObject b)
    {
        string code = (string)b["totp"];
        lock (Lock)
        {
            var p = PendingOf(b, "totp");
            if (p != null)
                return Totp.Check(p.User.totp_secret, code) ? Finish(p, "correct OTP") : Rest.Error("Invalid TOTP, please try again");
            // After the set-up the session's own token stands for the twofa token.
            var s = Sessions.GetValueOrDefault((string)b["twofa_token"] ?? "");
            if (s == null || !Same(s.User.login_id, (string)b["login_id"])) return Rest.Error("Invalid or expired twofa token");
            var u = s.User;
            if (u.NewSecret == null) return Rest.Error("No TOTP set-up in progress");
            if (!Totp.Check(u.NewSecret, code)) return Rest.Error("Invalid TOTP, please try again");
            u.totp_secret = u.NewSecret;
            u.NewSecret = null;
            u.twofa_type = "totp";
            return Rest.Ok("correct OTP", new JObject { ["auth_token"] = s.Token, ["reset_password"] = u.reset_password, ["reset_two_fa"] = u.reset_two_fa });
        }
    }

    static IResult ValidateOtp(JObject b)
    {
        lock (Lock)
        {
            var p = PendingOf(b, "email_otp");
            if (p == null) return Rest.Error("Invalid or expired twofa token");
            return Same(p.Otp, (string)b["otp"]) ? Finish(p, "correct OTP") : Rest.Error("Invalid OTP, please try again");
        }
    }

    /// <summary>New security answers, from a pending login or a session of that user; at least 5 are needed.</summary>
    static IResult SetQuestions(JObject b, Session s)
    {
        string id = (string)b["login_id"];
        lock (Lock)
        {
            var u = s != null && Same(s.User.login_id, id) ? s.User : Pendings.Values.FirstOrDefault(p => Same(p.User.login_id, id))?.User;
            if (u == null) return Rest.Error("No login in progress for " + id);
            var pool = _questions.Select(q => (int)q["question_id"]).ToHashSet();
            var set = new Dictionary<int, string>();
            foreach (var qa in b["question_and_answers"] as JArray ?? new JArray())
            {
                int q = (int?)qa["index"] ?? 0;
                string a = ((string)qa["answer"])?.Trim();
                if (pool.Contains(q) && !string.IsNullOrEmpty(a)) set[q] = a;
            }
            if (set.Count < 5) return Rest.Error("Answer at least 5 different questions");
            u.answers = set;
            u.reset_two_fa = false;
            u.twofa_type = "question";
            // A login waiting on the reset now asks two of the new questions.
            foreach (var p in Pendings.Values.Where(p => p.User == u))
            {
                p.Type = "question";
                p.Asked = set.Keys.Take(2).ToList();
            }
            return Rest.Ok("Security questions updated");
        }
    }

    /// <summary>Runs change on the user whose login id, e-mail and PAN all match.</summary>
    static IResult Identify(JObject b, Func<User, string> change)
    {
        lock (Lock)
        {
            if (!_users.TryGetValue((string)b["login_id"] ?? "", out var u) || !Same(u.email, (string)b["email"]) || !Same(u.pan, (string)b["pan"]))
                return Rest.Error("Login id, e-mail and PAN do not match");
            return Rest.Ok(change(u));
        }
    }

    static IResult ChangePassword(JObject b, User u)
    {
        string old = (string)b["old_login_password"], now = (string)b["new_login_password"];
        lock (Lock)
        {
            if (old != u.password) return Rest.Error("Old password is incorrect");
            if (string.IsNullOrWhiteSpace(now) || now == old) return Rest.Error("New password must be given and differ from the old one");
            u.password = now;
            u.reset_password = false;
            return Rest.Ok("Password changed successfully");
        }
    }

    static IResult SetupTotp(JObject b, User u)
    {
        if (!Same((string)b["client_id"], u.login_id) && !Same((string)b["client_id"], u.client_id)) return Rest.Error("client_id does not match the session");
        lock (Lock)
        {
            u.NewSecret = Totp.NewSecret();
            return Rest.Ok("Add the secret to an authenticator app, then validate a code", new JObject
            {
                ["secret"] = u.NewSecret, ["uri"] = $"otpauth://totp/Broker:{u.login_id}?secret={u.NewSecret}&issuer=Broker",
            });
        }
    }

    /// <summary>Forgotten TOTP: from a pending TOTP login with the user's PAN; the user falls back to security questions.</summary>
    static IResult ResetTotp(JObject b)
    {
        lock (Lock)
        {
            var p = Pendings.GetValueOrDefault((string)b["twofa_token"] ?? "");
            if (p == null || !Same(p.User.login_id, (string)b["client_id"]) || !Same(p.User.pan, (string)b["pan"]))
                return Rest.Error("Client id, PAN and twofa token do not match");
            Pendings.Remove(p.Token);
            p.User.totp_secret = null;
            p.User.twofa_type = "question";
            return Rest.Ok("TOTP has been reset, please log in again");
        }
    }
}

/// <summary>Time-based one-time passwords (RFC 6238: HMAC-SHA1, 30 s steps, 6 digits) on base32 secrets.</summary>
static class Totp
{
    const string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";

    /// <summary>True when code matches the current step or one step either side.</summary>
    public static bool Check(string secret, string code)
    {
        if (secret == null || code == null) return false;
        long step = DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 30;
        return Enumerable.Range(-1, 3).Any(d => Code(secret, step + d) == code.Trim());
    }

    public static string Code(string secret, long step)
    {
        var msg = BitConverter.GetBytes(step);
        if (BitConverter.IsLittleEndian) Array.Reverse(msg);
        var h = HMACSHA1.HashData(Decode(secret), msg);
        int o = h[^1] & 15;
        int bin = ((h[o] & 0x7f) << 24) | (h[o + 1] << 16) | (h[o + 2] << 8) | h[o + 3];
        return (bin % 1000000).ToString("D6");
    }

    static byte[] Decode(string s)
    {
        var bytes = new List<byte>();
        int buffer = 0, bits = 0;
        foreach (char ch in s.TrimEnd('=').ToUpperInvariant())
        {
            buffer = (buffer << 5) | Alphabet.IndexOf(ch);
            bits += 5;
            if (bits >= 8) bytes.Add((byte)(buffer >> (bits -= 8)));
        }
        return bytes.ToArray();
    }

    public static string NewSecret()
    {
        var key = RandomNumberGenerator.GetBytes(20);
        var s = new System.Text.StringBuilder();
        for (int i = 0; i < key.Length * 8; i += 5)
            s.Append(Alphabet[((key[i / 8] << 8 | (i / 8 + 1 < key.Length ? key[i / 8 + 1] : 0)) >> (11 - i % 8)) & 31]);
        return s.ToString();
    }
}
