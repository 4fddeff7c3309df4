/*
 * Registers a long, fixed list of key and value pairs with the object returned by
 * ResourceManager.Instance whenever the step's Execute runs. RegisterResourcesStep derives from
 * ActionBase, passes null for both base constructor arguments and keeps no state of its own, so
 * every argument comes from a StringTable accessor called during Execute. Control runs straight
 * down Execute with no loop or branch: each line reads ResourceManager.Instance, evaluates two
 * StringTable calls and hands both results to RegisterResource. A few keys are built by combining
 * a StringTable result with a number or with UiConstants._BUTTON, and several values are passed
 * for more than one key.
 */
using UnityEngine;
using Tooling;
using Text;
using Items;

namespace App.Menus {
/// <summary>
/// The class has no fields, so running Execute again issues the same sequence of RegisterResource
/// calls, using whatever the StringTable accessors return at that moment; what a second
/// registration of a key does is decided inside ResourceManager.
/// </summary>
public class RegisterResourcesStep : ActionBase {

    /// <summary>
    /// Both base constructor arguments are null and the body is empty, so any setup the step has
    /// comes from ActionBase alone.
    /// </summary>
    public RegisterResourcesStep() : base(null, null)
    {
    }

    /// <summary>
    /// Overrides the ActionBase entry point. Nothing is caught here: if ResourceManager.Instance,
    /// an accessor or RegisterResource throws, the exception leaves Execute at that line, every
    /// pair below it is skipped, and the calls above it have already run. To add a pair, add one
    /// more line of the same shape; a line's position is the order in which RegisterResource
    /// receives it.
    /// </summary>
    public override void Execute ()
    {
        // reg. resources
        ResourceManager.Instance.RegisterResource(StringTable.ec(), StringTable.eD());
        // From here through the Go()/GP() line, each value name ends one letter further on than
        // its key name, with that letter in upper case, e.g. ec() with eD() and ed() with eE(). At
        // z the prefix steps on, as with ez() and FA(). The pairing comes only from these lines,
        // so keep it in mind when locating a pair.
        ResourceManager.Instance.RegisterResource(StringTable.ed(), StringTable.eE());
        ResourceManager.Instance.RegisterResource(StringTable.ee(), StringTable.eF());
        ResourceManager.Instance.RegisterResource(StringTable.ef(), StringTable.eG());
        ResourceManager.Instance.RegisterResource(StringTable.eg(), StringTable.eH());
        ResourceManager.Instance.RegisterResource(StringTable.eh(), StringTable.eI());
        ResourceManager.Instance.RegisterResource(StringTable.ei(), StringTable.eJ());
        ResourceManager.Instance.RegisterResource(StringTable.ej(), StringTable.eK());
        ResourceManager.Instance.RegisterResource(StringTable.ek(), StringTable.eL());
        ResourceManager.Instance.RegisterResource(StringTable.el(), StringTable.eM());
        ResourceManager.Instance.RegisterResource(StringTable.em(), StringTable.eN());
        ResourceManager.Instance.RegisterResource(StringTable.en(), StringTable.eO());
        ResourceManager.Instance.RegisterResource(StringTable.eo(), StringTable.eP());
        ResourceManager.Instance.RegisterResource(StringTable.ep(), StringTable.eQ());
        ResourceManager.Instance.RegisterResource(StringTable.eq(), StringTable.eR());
        ResourceManager.Instance.RegisterResource(StringTable.er(), StringTable.eS());
        ResourceManager.Instance.RegisterResource(StringTable.es(), StringTable.eT());
        ResourceManager.Instance.RegisterResource(StringTable.et(), StringTable.eU());
        ResourceManager.Instance.RegisterResource(StringTable.eu(), StringTable.eV());
        ResourceManager.Instance.RegisterResource(StringTable.ev(), StringTable.eW());
        ResourceManager.Instance.RegisterResource(StringTable.ew(), StringTable.eX());
        ResourceManager.Instance.RegisterResource(StringTable.ex(), StringTable.eY());
        ResourceManager.Instance.RegisterResource(StringTable.ey(), StringTable.eZ());
        ResourceManager.Instance.RegisterResource(StringTable.ez(), StringTable.FA());
        ResourceManager.Instance.RegisterResource(StringTable.Fa(), StringTable.FB());
        ResourceManager.Instance.RegisterResource(StringTable.Fb(), StringTable.FC());
        ResourceManager.Instance.RegisterResource(StringTable.Fc(), StringTable.FD());
        ResourceManager.Instance.RegisterResource(StringTable.Fd(), StringTable.FE());
        ResourceManager.Instance.RegisterResource(StringTable.Fe(), StringTable.FF());
        ResourceManager.Instance.RegisterResource(StringTable.Ff(), StringTable.FG());
        ResourceManager.Instance.RegisterResource(StringTable.Fg(), StringTable.FH());
        ResourceManager.Instance.RegisterResource(StringTable.Fh(), StringTable.FI());
        ResourceManager.Instance.RegisterResource(StringTable.Fi(), StringTable.FJ());
        ResourceManager.Instance.RegisterResource(StringTable.Fj(), StringTable.FK());
        ResourceManager.Instance.RegisterResource(StringTable.Fk(), StringTable.FL());
        ResourceManager.Instance.RegisterResource(StringTable.Fl(), StringTable.FM());
        ResourceManager.Instance.RegisterResource(StringTable.Fm(), StringTable.FN());
        ResourceManager.Instance.RegisterResource(StringTable.Fn(), StringTable.FO());
        ResourceManager.Instance.RegisterResource(StringTable.Fo(), StringTable.FP());
        ResourceManager.Instance.RegisterResource(StringTable.Fp(), StringTable.FQ());
        ResourceManager.Instance.RegisterResource(StringTable.Fq(), StringTable.FR());
        ResourceManager.Instance.RegisterResource(StringTable.Fr(), StringTable.FS());
        ResourceManager.Instance.RegisterResource(StringTable.Fs(), StringTable.FT());
        ResourceManager.Instance.RegisterResource(StringTable.Ft(), StringTable.FU());
        ResourceManager.Instance.RegisterResource(StringTable.Fu(), StringTable.FV());
        ResourceManager.Instance.RegisterResource(StringTable.Fv(), StringTable.FW());
        ResourceManager.Instance.RegisterResource(StringTable.Fw(), StringTable.FX());
        ResourceManager.Instance.RegisterResource(StringTable.Fx(), StringTable.FY());
        ResourceManager.Instance.RegisterResource(StringTable.Fy(), StringTable.FZ());
        // The value run moves to the lower-case f prefix here with fA(), while the key is still
        // Fz(); the keys move to that prefix on the next line.
        ResourceManager.Instance.RegisterResource(StringTable.Fz(), StringTable.fA());
        ResourceManager.Instance.RegisterResource(StringTable.fa(), StringTable.fB());
        ResourceManager.Instance.RegisterResource(StringTable.fb(), StringTable.fC());
        ResourceManager.Instance.RegisterResource(StringTable.fc(), StringTable.fD());
        ResourceManager.Instance.RegisterResource(StringTable.fd(), StringTable.fE());
        ResourceManager.Instance.RegisterResource(StringTable.fe(), StringTable.fF());
        ResourceManager.Instance.RegisterResource(StringTable.ff(), StringTable.fG());
        ResourceManager.Instance.RegisterResource(StringTable.fg(), StringTable.fH());
        ResourceManager.Instance.RegisterResource(StringTable.fh(), StringTable.fI());
        ResourceManager.Instance.RegisterResource(StringTable.fi(), StringTable.fJ());
        ResourceManager.Instance.RegisterResource(StringTable.fj(), StringTable.fK());
        ResourceManager.Instance.RegisterResource(StringTable.fk(), StringTable.fL());
        ResourceManager.Instance.RegisterResource(StringTable.fl(), StringTable.fM());
        ResourceManager.Instance.RegisterResource(StringTable.fm(), StringTable.fN());
        ResourceManager.Instance.RegisterResource(StringTable.fn(), StringTable.fO());
        ResourceManager.Instance.RegisterResource(StringTable.fo(), StringTable.fP());
        ResourceManager.Instance.RegisterResource(StringTable.fp(), StringTable.fQ());
        ResourceManager.Instance.RegisterResource(StringTable.fq(), StringTable.fR());
        ResourceManager.Instance.RegisterResource(StringTable.fr(), StringTable.fS());
        ResourceManager.Instance.RegisterResource(StringTable.fs(), StringTable.fT());
        ResourceManager.Instance.RegisterResource(StringTable.ft(), StringTable.fU());
        ResourceManager.Instance.RegisterResource(StringTable.fu(), StringTable.fV());
        ResourceManager.Instance.RegisterResource(StringTable.fv(), StringTable.fW());
        ResourceManager.Instance.RegisterResource(StringTable.fw(), StringTable.fX());
        ResourceManager.Instance.RegisterResource(StringTable.fx(), StringTable.fY());
        ResourceManager.Instance.RegisterResource(StringTable.fy(), StringTable.fZ());
        // The same next-letter pairing continues into the G prefix up to Go() with GP().
        ResourceManager.Instance.RegisterResource(StringTable.fz(), StringTable.GA());
        ResourceManager.Instance.RegisterResource(StringTable.Ga(), StringTable.GB());
        ResourceManager.Instance.RegisterResource(StringTable.Gb(), StringTable.GC());
        ResourceManager.Instance.RegisterResource(StringTable.Gc(), StringTable.GD());
        ResourceManager.Instance.RegisterResource(StringTable.Gd(), StringTable.GE());
        ResourceManager.Instance.RegisterResource(StringTable.Ge(), StringTable.GF());
        ResourceManager.Instance.RegisterResource(StringTable.Gf(), StringTable.GG());
        ResourceManager.Instance.RegisterResource(StringTable.Gg(), StringTable.GH());
        ResourceManager.Instance.RegisterResource(StringTable.Gh(), StringTable.GI());
        ResourceManager.Instance.RegisterResource(StringTable.Gi(), StringTable.GJ());
        ResourceManager.Instance.RegisterResource(StringTable.Gj(), StringTable.GK());
        ResourceManager.Instance.RegisterResource(StringTable.Gk(), StringTable.GL());
        ResourceManager.Instance.RegisterResource(StringTable.Gl(), StringTable.GM());
        ResourceManager.Instance.RegisterResource(StringTable.Gm(), StringTable.GN());
        ResourceManager.Instance.RegisterResource(StringTable.Gn(), StringTable.GO());
        ResourceManager.Instance.RegisterResource(StringTable.Go(), StringTable.GP());
        // These five keys come from cQ(), cq(), ct(), cr() and cs(), outside the run above and not
        // in name order, while the values continue with Gp(), GQ(), Gq(), GR() and Gr(). Their
        // order here is the order in which they are registered.
        ResourceManager.Instance.RegisterResource(StringTable.cQ(), StringTable.Gp());
        ResourceManager.Instance.RegisterResource(StringTable.cq(), StringTable.GQ());
        ResourceManager.Instance.RegisterResource(StringTable.ct(), StringTable.Gq());
        ResourceManager.Instance.RegisterResource(StringTable.cr(), StringTable.GR());
        ResourceManager.Instance.RegisterResource(StringTable.cs(), StringTable.Gr());
        // A same-letter pattern starts here: the key's second letter is upper case and the value
        // repeats that letter in lower case, as with GS() and Gs(). It holds through gQ() with
        // gq().
        ResourceManager.Instance.RegisterResource(StringTable.GS(), StringTable.Gs());
        ResourceManager.Instance.RegisterResource(StringTable.GT(), StringTable.Gt());
        ResourceManager.Instance.RegisterResource(StringTable.GU(), StringTable.Gu());
        ResourceManager.Instance.RegisterResource(StringTable.GV(), StringTable.Gv());
        ResourceManager.Instance.RegisterResource(StringTable.GW(), StringTable.Gw());
        ResourceManager.Instance.RegisterResource(StringTable.GX(), StringTable.Gx());
        ResourceManager.Instance.RegisterResource(StringTable.GY(), StringTable.Gy());
        ResourceManager.Instance.RegisterResource(StringTable.GZ(), StringTable.Gz());
        ResourceManager.Instance.RegisterResource(StringTable.gA(), StringTable.ga());
        ResourceManager.Instance.RegisterResource(StringTable.gB(), StringTable.gb());
        ResourceManager.Instance.RegisterResource(StringTable.gC(), StringTable.gc());
        ResourceManager.Instance.RegisterResource(StringTable.gD(), StringTable.gd());
        ResourceManager.Instance.RegisterResource(StringTable.gE(), StringTable.ge());
        ResourceManager.Instance.RegisterResource(StringTable.gF(), StringTable.gf());
        ResourceManager.Instance.RegisterResource(StringTable.gG(), StringTable.gg());
        ResourceManager.Instance.RegisterResource(StringTable.gH(), StringTable.gh());
        ResourceManager.Instance.RegisterResource(StringTable.gI(), StringTable.gi());
        ResourceManager.Instance.RegisterResource(StringTable.gJ(), StringTable.gj());
        ResourceManager.Instance.RegisterResource(StringTable.gK(), StringTable.gk());
        ResourceManager.Instance.RegisterResource(StringTable.gL(), StringTable.gl());
        ResourceManager.Instance.RegisterResource(StringTable.gM(), StringTable.gm());
        ResourceManager.Instance.RegisterResource(StringTable.gN(), StringTable.gn());
        ResourceManager.Instance.RegisterResource(StringTable.gO(), StringTable.go());
        ResourceManager.Instance.RegisterResource(StringTable.gP(), StringTable.gp());
        ResourceManager.Instance.RegisterResource(StringTable.gQ(), StringTable.gq());
        // One base from gR() yields four keys by applying + with the offsets 0, 1, 2 and 3. gR()
        // is called again on each line, so the four keys share a base only while it returns the
        // same result. Even the + 0 line goes through the + operator, so its key is not
        // necessarily the bare result of gR().
        ResourceManager.Instance.RegisterResource(StringTable.gR() + 0, StringTable.gr());
        ResourceManager.Instance.RegisterResource(StringTable.gR() + 1, StringTable.gS());
        // Offsets 2 and 3 both take gs() as their value, so two distinct keys receive the same
        // value, and changing gs() affects both.
        ResourceManager.Instance.RegisterResource(StringTable.gR() + 2, StringTable.gs());
        ResourceManager.Instance.RegisterResource(StringTable.gR() + 3, StringTable.gs());
        // The same-letter pattern resumes with gT() and gt() and runs through the H prefixes until
        // hF() with hf().
        ResourceManager.Instance.RegisterResource(StringTable.gT(), StringTable.gt());
        ResourceManager.Instance.RegisterResource(StringTable.gU(), StringTable.gu());
        ResourceManager.Instance.RegisterResource(StringTable.gV(), StringTable.gv());
        ResourceManager.Instance.RegisterResource(StringTable.gW(), StringTable.gw());
        ResourceManager.Instance.RegisterResource(StringTable.gX(), StringTable.gx());
        ResourceManager.Instance.RegisterResource(StringTable.gY(), StringTable.gy());
        ResourceManager.Instance.RegisterResource(StringTable.gZ(), StringTable.gz());
        ResourceManager.Instance.RegisterResource(StringTable.HA(), StringTable.Ha());
        ResourceManager.Instance.RegisterResource(StringTable.HB(), StringTable.Hb());
        ResourceManager.Instance.RegisterResource(StringTable.HC(), StringTable.Hc());
        ResourceManager.Instance.RegisterResource(StringTable.HD(), StringTable.Hd());
        ResourceManager.Instance.RegisterResource(StringTable.HE(), StringTable.He());
        ResourceManager.Instance.RegisterResource(StringTable.HF(), StringTable.Hf());
        ResourceManager.Instance.RegisterResource(StringTable.HG(), StringTable.Hg());
        ResourceManager.Instance.RegisterResource(StringTable.HH(), StringTable.Hh());
        ResourceManager.Instance.RegisterResource(StringTable.HI(), StringTable.Hi());
        ResourceManager.Instance.RegisterResource(StringTable.HJ(), StringTable.Hj());
        ResourceManager.Instance.RegisterResource(StringTable.HK(), StringTable.Hk());
        ResourceManager.Instance.RegisterResource(StringTable.HL(), StringTable.Hl());
        ResourceManager.Instance.RegisterResource(StringTable.HM(), StringTable.Hm());
        ResourceManager.Instance.RegisterResource(StringTable.HN(), StringTable.Hn());
        ResourceManager.Instance.RegisterResource(StringTable.HO(), StringTable.Ho());
        ResourceManager.Instance.RegisterResource(StringTable.HP(), StringTable.Hp());
        ResourceManager.Instance.RegisterResource(StringTable.HQ(), StringTable.Hq());
        ResourceManager.Instance.RegisterResource(StringTable.HR(), StringTable.Hr());
        ResourceManager.Instance.RegisterResource(StringTable.HS(), StringTable.Hs());
        ResourceManager.Instance.RegisterResource(StringTable.HT(), StringTable.Ht());
        ResourceManager.Instance.RegisterResource(StringTable.HU(), StringTable.Hu());
        ResourceManager.Instance.RegisterResource(StringTable.HV(), StringTable.Hv());
        ResourceManager.Instance.RegisterResource(StringTable.HW(), StringTable.Hw());
        // Hx(), Hy(), Hz(), ha(), hb() and hc(), the values on this line and the five after it,
        // are passed again below for the keys from hG(), hg(), hH(), hh(), hI() and hi().
        ResourceManager.Instance.RegisterResource(StringTable.HX(), StringTable.Hx());
        ResourceManager.Instance.RegisterResource(StringTable.HY(), StringTable.Hy());
        ResourceManager.Instance.RegisterResource(StringTable.HZ(), StringTable.Hz());
        ResourceManager.Instance.RegisterResource(StringTable.hA(), StringTable.ha());
        ResourceManager.Instance.RegisterResource(StringTable.hB(), StringTable.hb());
        ResourceManager.Instance.RegisterResource(StringTable.hC(), StringTable.hc());
        ResourceManager.Instance.RegisterResource(StringTable.hD(), StringTable.hd());
        ResourceManager.Instance.RegisterResource(StringTable.hE(), StringTable.he());
        // hf() is the value here and again for the five keys from hJ() through hL() below, so six
        // keys in all share it.
        ResourceManager.Instance.RegisterResource(StringTable.hF(), StringTable.hf());
        // From this line through hi() the keys are new, but the values repeat ones registered
        // above, in the same order Hx(), Hy(), Hz(), ha(), hb(), hc(). Editing one of those
        // accessors changes what both of its keys receive.
        ResourceManager.Instance.RegisterResource(StringTable.hG(), StringTable.Hx());
        ResourceManager.Instance.RegisterResource(StringTable.hg(), StringTable.Hy());
        ResourceManager.Instance.RegisterResource(StringTable.hH(), StringTable.Hz());
        ResourceManager.Instance.RegisterResource(StringTable.hh(), StringTable.ha());
        ResourceManager.Instance.RegisterResource(StringTable.hI(), StringTable.hb());
        ResourceManager.Instance.RegisterResource(StringTable.hi(), StringTable.hc());
        // Five consecutive keys, hJ(), hj(), hK(), hk() and hL(), all take hf() as their value.
        ResourceManager.Instance.RegisterResource(StringTable.hJ(), StringTable.hf());
        ResourceManager.Instance.RegisterResource(StringTable.hj(), StringTable.hf());
        ResourceManager.Instance.RegisterResource(StringTable.hK(), StringTable.hf());
        ResourceManager.Instance.RegisterResource(StringTable.hk(), StringTable.hf());
        ResourceManager.Instance.RegisterResource(StringTable.hL(), StringTable.hf());
        // Distinct values resume with the next-letter pairing again, hl() with hM(), through hu()
        // with hV().
        ResourceManager.Instance.RegisterResource(StringTable.hl(), StringTable.hM());
        ResourceManager.Instance.RegisterResource(StringTable.hm(), StringTable.hN());
        ResourceManager.Instance.RegisterResource(StringTable.hn(), StringTable.hO());
        ResourceManager.Instance.RegisterResource(StringTable.ho(), StringTable.hP());
        ResourceManager.Instance.RegisterResource(StringTable.hp(), StringTable.hQ());
        ResourceManager.Instance.RegisterResource(StringTable.hq(), StringTable.hR());
        ResourceManager.Instance.RegisterResource(StringTable.hr(), StringTable.hS());
        ResourceManager.Instance.RegisterResource(StringTable.hs(), StringTable.hT());
        ResourceManager.Instance.RegisterResource(StringTable.ht(), StringTable.hU());
        ResourceManager.Instance.RegisterResource(StringTable.hu(), StringTable.hV());
        // Four keys are built by combining the results of az(), BB(), BA() and Ba() with the same
        // UiConstants._BUTTON suffix through +. Their base accessors stand outside the name runs
        // used elsewhere in this method, and each key gets its own value from hv(), hW(), hw() and
        // hX().
        ResourceManager.Instance.RegisterResource(StringTable.az() + UiConstants._BUTTON, StringTable.hv());
        ResourceManager.Instance.RegisterResource(StringTable.BB() + UiConstants._BUTTON, StringTable.hW());
        ResourceManager.Instance.RegisterResource(StringTable.BA() + UiConstants._BUTTON, StringTable.hw());
        ResourceManager.Instance.RegisterResource(StringTable.Ba() + UiConstants._BUTTON, StringTable.hX());
        // Keys in this group come from dm(), cV(), cW(), cv(), cx(), cw(), Ia(), cY() and cX(),
        // which are not in name order, while the values carry on from hx() to Ib(). cY() below is
        // given hY(), the same value cV() gets on the next line.
        ResourceManager.Instance.RegisterResource(StringTable.dm(), StringTable.hx());
        ResourceManager.Instance.RegisterResource(StringTable.cV(), StringTable.hY());
        ResourceManager.Instance.RegisterResource(StringTable.cW(), StringTable.hy());
        ResourceManager.Instance.RegisterResource(StringTable.cv(), StringTable.hZ());
        ResourceManager.Instance.RegisterResource(StringTable.cx(), StringTable.hz());
        ResourceManager.Instance.RegisterResource(StringTable.cw(), StringTable.IA());
        ResourceManager.Instance.RegisterResource(StringTable.Ia(), StringTable.IB());
        // Shares hY() with the cV() line above, so two keys receive one value.
        ResourceManager.Instance.RegisterResource(StringTable.cY(), StringTable.hY());
        ResourceManager.Instance.RegisterResource(StringTable.cX(), StringTable.Ib());
        // The same-letter pattern returns here, IC() with Ic(). Ic() is the value both here and on
        // the II() line six calls later.
        ResourceManager.Instance.RegisterResource(StringTable.IC(), StringTable.Ic());
        ResourceManager.Instance.RegisterResource(StringTable.ID(), StringTable.Id());
        ResourceManager.Instance.RegisterResource(StringTable.IE(), StringTable.Ie());
        ResourceManager.Instance.RegisterResource(StringTable.IF(), StringTable.If());
        ResourceManager.Instance.RegisterResource(StringTable.IG(), StringTable.Ig());
        ResourceManager.Instance.RegisterResource(StringTable.IH(), StringTable.Ih());
        // Reuses Ic() from the IC() line above.
        ResourceManager.Instance.RegisterResource(StringTable.II(), StringTable.Ic());
        // The next-letter pairing returns, Ii() with IJ(), and continues through the lower-case i
        // prefix.
        ResourceManager.Instance.RegisterResource(StringTable.Ii(), StringTable.IJ());
        ResourceManager.Instance.RegisterResource(StringTable.Ij(), StringTable.IK());
        ResourceManager.Instance.RegisterResource(StringTable.Ik(), StringTable.IL());
        ResourceManager.Instance.RegisterResource(StringTable.Il(), StringTable.IM());
        ResourceManager.Instance.RegisterResource(StringTable.Im(), StringTable.IN());
        ResourceManager.Instance.RegisterResource(StringTable.In(), StringTable.IO());
        ResourceManager.Instance.RegisterResource(StringTable.Io(), StringTable.IP());
        ResourceManager.Instance.RegisterResource(StringTable.Ip(), StringTable.IQ());
        ResourceManager.Instance.RegisterResource(StringTable.Iq(), StringTable.IR());
        ResourceManager.Instance.RegisterResource(StringTable.Ir(), StringTable.IS());
        ResourceManager.Instance.RegisterResource(StringTable.Is(), StringTable.IT());
        ResourceManager.Instance.RegisterResource(StringTable.It(), StringTable.IU());
        ResourceManager.Instance.RegisterResource(StringTable.Iu(), StringTable.IV());
        ResourceManager.Instance.RegisterResource(StringTable.Iv(), StringTable.IW());
        ResourceManager.Instance.RegisterResource(StringTable.Iw(), StringTable.IX());
        ResourceManager.Instance.RegisterResource(StringTable.Ix(), StringTable.IY());
        ResourceManager.Instance.RegisterResource(StringTable.Iy(), StringTable.IZ());
        ResourceManager.Instance.RegisterResource(StringTable.Iz(), StringTable.iA());
        ResourceManager.Instance.RegisterResource(StringTable.ia(), StringTable.iB());
        ResourceManager.Instance.RegisterResource(StringTable.ib(), StringTable.iC());
        ResourceManager.Instance.RegisterResource(StringTable.ic(), StringTable.iD());
        ResourceManager.Instance.RegisterResource(StringTable.id(), StringTable.iE());
        ResourceManager.Instance.RegisterResource(StringTable.ie(), StringTable.iF());
        // @if is the if keyword escaped with @ so it can be used as a member name, and the call is
        // an ordinary accessor call like the others. The same escape appears for @in and @is
        // below.
        ResourceManager.Instance.RegisterResource(StringTable.@if(), StringTable.iG());
        ResourceManager.Instance.RegisterResource(StringTable.ig(), StringTable.iH());
        ResourceManager.Instance.RegisterResource(StringTable.ih(), StringTable.iI());
        ResourceManager.Instance.RegisterResource(StringTable.ii(), StringTable.iJ());
        // iK() is the value here and again for il() two lines on.
        ResourceManager.Instance.RegisterResource(StringTable.ij(), StringTable.iK());
        ResourceManager.Instance.RegisterResource(StringTable.ik(), StringTable.iL());
        // Reuses iK() from the ij() line.
        ResourceManager.Instance.RegisterResource(StringTable.il(), StringTable.iK());
        // The same-letter pattern takes over, as with iM() and im(), and it holds through the J
        // and lower-case j prefixes to the end of the method.
        ResourceManager.Instance.RegisterResource(StringTable.iM(), StringTable.im());
        ResourceManager.Instance.RegisterResource(StringTable.iN(), StringTable.@in());
        ResourceManager.Instance.RegisterResource(StringTable.iO(), StringTable.io());
        ResourceManager.Instance.RegisterResource(StringTable.iP(), StringTable.ip());
        ResourceManager.Instance.RegisterResource(StringTable.iQ(), StringTable.iq());
        ResourceManager.Instance.RegisterResource(StringTable.iR(), StringTable.ir());
        ResourceManager.Instance.RegisterResource(StringTable.iS(), StringTable.@is());
        ResourceManager.Instance.RegisterResource(StringTable.iT(), StringTable.it());
        ResourceManager.Instance.RegisterResource(StringTable.iU(), StringTable.iu());
        ResourceManager.Instance.RegisterResource(StringTable.iV(), StringTable.iv());
        ResourceManager.Instance.RegisterResource(StringTable.iW(), StringTable.iw());
        ResourceManager.Instance.RegisterResource(StringTable.iX(), StringTable.ix());
        ResourceManager.Instance.RegisterResource(StringTable.iY(), StringTable.iy());
        ResourceManager.Instance.RegisterResource(StringTable.iZ(), StringTable.iz());
        // The upper-case J prefix begins here, JA() with Ja(), and keeps the same-letter pairing
        // up to JZ() with Jz().
        ResourceManager.Instance.RegisterResource(StringTable.JA(), StringTable.Ja());
        ResourceManager.Instance.RegisterResource(StringTable.JB(), StringTable.Jb());
        ResourceManager.Instance.RegisterResource(StringTable.JC(), StringTable.Jc());
        ResourceManager.Instance.RegisterResource(StringTable.JD(), StringTable.Jd());
        ResourceManager.Instance.RegisterResource(StringTable.JE(), StringTable.Je());
        ResourceManager.Instance.RegisterResource(StringTable.JF(), StringTable.Jf());
        ResourceManager.Instance.RegisterResource(StringTable.JG(), StringTable.Jg());
        ResourceManager.Instance.RegisterResource(StringTable.JH(), StringTable.Jh());
        ResourceManager.Instance.RegisterResource(StringTable.JI(), StringTable.Ji());
        ResourceManager.Instance.RegisterResource(StringTable.JJ(), StringTable.Jj());
        ResourceManager.Instance.RegisterResource(StringTable.JK(), StringTable.Jk());
        ResourceManager.Instance.RegisterResource(StringTable.JL(), StringTable.Jl());
        ResourceManager.Instance.RegisterResource(StringTable.JM(), StringTable.Jm());
        ResourceManager.Instance.RegisterResource(StringTable.JN(), StringTable.Jn());
        ResourceManager.Instance.RegisterResource(StringTable.JO(), StringTable.Jo());
        ResourceManager.Instance.RegisterResource(StringTable.JP(), StringTable.Jp());
        ResourceManager.Instance.RegisterResource(StringTable.JQ(), StringTable.Jq());
        ResourceManager.Instance.RegisterResource(StringTable.JR(), StringTable.Jr());
        ResourceManager.Instance.RegisterResource(StringTable.JS(), StringTable.Js());
        ResourceManager.Instance.RegisterResource(StringTable.JT(), StringTable.Jt());
        ResourceManager.Instance.RegisterResource(StringTable.JU(), StringTable.Ju());
        ResourceManager.Instance.RegisterResource(StringTable.JV(), StringTable.Jv());
        ResourceManager.Instance.RegisterResource(StringTable.JW(), StringTable.Jw());
        ResourceManager.Instance.RegisterResource(StringTable.JX(), StringTable.Jx());
        ResourceManager.Instance.RegisterResource(StringTable.JY(), StringTable.Jy());
        ResourceManager.Instance.RegisterResource(StringTable.JZ(), StringTable.Jz());
        // The lower-case j prefix follows with the same pairing, jA() with ja().
        ResourceManager.Instance.RegisterResource(StringTable.jA(), StringTable.ja());
        ResourceManager.Instance.RegisterResource(StringTable.jB(), StringTable.jb());
        ResourceManager.Instance.RegisterResource(StringTable.jC(), StringTable.jc());
        ResourceManager.Instance.RegisterResource(StringTable.jD(), StringTable.jd());
        ResourceManager.Instance.RegisterResource(StringTable.jE(), StringTable.je());
        ResourceManager.Instance.RegisterResource(StringTable.jF(), StringTable.jf());
        // jG() with jg() is the last pair. Once this call returns, Execute ends with nothing else
        // to do, so code that needs the full list registered must run only after Execute has
        // finished.
        ResourceManager.Instance.RegisterResource(StringTable.jG(), StringTable.jg());
    }
}

}
