/* Stand-in for DeviceInterface.dll, the NeoFox USB driver library: simulated NeoFox oxygen
   sensors, written from NeoFoxViewer's calls (only the entry points the viewer calls).

   Input (what the simulated devices sense):
     NEOFOX_SIM_DEVICES   devices plugged in at start, 0..8 (default 1)
     NEOFOX_SIM_O2        oxygen, % of 1 atm, for every device (default 20.9)
     NEOFOX_SIM_TEMP      sensor temperature in degrees C for every device (default 25)
     NEOFOX_SIM_CONTROL   path of a control file, read again whenever it changes, one setting a
                          line, later lines win:
                            devices=2     devices 0 and 1 plugged in, the others unplugged
                            o2=5.0        temp=30      (every device)
                            1.o2=0.5      1.temp=20    1.plugged=0   (device 1 only)
   Unplugging closes the device's handle, so DeviceCheckHandle reports it gone; plugging it in
   again offers it to discovery with the settings last written to its flash.

   Model: a luminophore with lifetime tau = tau0(T) / (1 + Ksv * O2) (Stern-Volmer) is lit by the
   blue LED, square-wave modulated by the LED timing (ADC clock divider, LED on and cycle time);
   the red LED sees only the electronics. Each frame holds blue, red and LED timing samples
   (channel-major) with noise; LED current, APD gain and the PGA gains set the amplitudes. Phases
   are measured from each frame at the modulation frequency, then averaged, and give tau, the
   oxygen level (factory, two-point or single-point calibration) and its converted units.
   Parameter numbers are the viewer's DeviceInterface.Parameter values. Frames come every
   LED_AVG_CYCLES * 1024 * (LED lo only ? 4 : 2) / ADC rate, while the LEDs are on by the duty
   cycle; ACQUISITION_RESTART only starts and stops the run clock, the viewer drops frames it
   does not want. */
#define _GNU_SOURCE
#include <math.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>

#define MAX_DEV 8
#define NPARAM 301
#define RING 16
#define NOISE 8.0          /* counts, rms */
#define BASELINE 5000.0    /* counts of the dark signal */
#define TAU_E 0.18         /* us, detector electronics */
#define KSV 0.02           /* per % O2 */

enum { NONE, INT, FLT, STR };
typedef struct { int type; int32_t i; float f; char s[256]; } reg_t;

typedef struct {
    int plugged, open, handle, held;
    double o2, temp;
    reg_t reg[NPARAM], flash[NPARAM];
    char fw[32];
    int flash_wr, dropouts, fw_chk, fw_frames, fw_drop, fw_err, fw_next, fw_total, fw_size;
    int running;
    int64_t t_power, t_open, t_run, t_stop, next_due;
    uint32_t rx_bytes, tx_bytes, *last;           /* last frame sent, repeated while held */
    size_t last_n;
    uint64_t rng;
    double st_p, st_b, st_r;                      /* filter states at the start of a cycle */
    double ph_b[RING], ph_r[RING]; int nph;       /* raw phases, newest at [(nph - 1) % RING] */
    double amp_b, amp_r, lo_b, hi_b, lo_r, hi_r, tau, o2_meas;
} sim_t;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static sim_t dev[MAX_DEV];
static int inited, next_handle = 1000, list[MAX_DEV], nlist;
static char ctl_path[1024];
static struct timespec ctl_mtime;
static int64_t ctl_checked = -1000;

static int64_t now_ms(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return (int64_t)t.tv_sec * 1000 + t.tv_nsec / 1000000;
}

static double env_num(const char *name, double def)
{
    const char *v = getenv(name);
    return (v && *v) ? atof(v) : def;
}

static void set_int(sim_t *d, int id, int32_t v) { d->reg[id].type = INT; d->reg[id].i = v; }
static void set_flt(sim_t *d, int id, float v) { d->reg[id].type = FLT; d->reg[id].f = v; }
static double num(sim_t *d, int id)
{
    reg_t *r = &d->reg[id];
    return r->type == INT ? r->i : r->type == FLT ? r->f : 0;
}

/* The power-on settings, those the viewer starts from (it sends almost none of them itself). */
static void factory(sim_t *d)
{
    memset(d->reg, 0, sizeof d->reg);
    set_int(d, 118, 1);   set_int(d, 119, 0);     /* duty cycle on / off, s */
    set_int(d, 120, 1);   set_int(d, 101, 1);     /* LED sequence on, auto gain */
    set_int(d, 102, 3);   set_int(d, 105, 3);     /* PGA gain 8x blue / red */
    set_int(d, 103, 0);   set_int(d, 111, 0);     /* 1st stage 1x */
    set_int(d, 123, 0);                           /* ADC clock divider: 12 MHz */
    set_int(d, 124, 128); set_int(d, 125, 256);   /* LED on / cycle time, clocks */
    set_int(d, 128, 586); set_int(d, 138, 0);     /* LED averaging / recovery cycles */
    set_int(d, 129, 10);  set_int(d, 151, 10);    /* phase averaging blue / red */
    set_flt(d, 131, 0.0f);                        /* baseline phase, rad */
    set_int(d, 133, 23438);                       /* LED clock, Hz */
    set_int(d, 135, 0);   set_int(d, 136, 65535); set_int(d, 150, 65535); set_int(d, 137, 0);
    set_int(d, 140, -800); set_int(d, 143, -800); /* LED currents 80.0 % */
    set_int(d, 141, -1);  set_int(d, 144, 0);     /* APD gain 0.1 %, LED off current */
    set_int(d, 148, 0);   set_int(d, 149, 0);     /* board temperature, LED lo only: off */
    set_int(d, 152, 0);   set_int(d, 162, 0);     /* O2 units %, sensor type FOXY */
    set_int(d, 163, 0);   set_int(d, 220, 0);     /* calibration method none, firmware */
    set_int(d, 77, 20000); set_int(d, 122, 0);    /* APD autoset amplitude, ADC control */
}

static uint64_t rnd(sim_t *d)
{
    d->rng ^= d->rng >> 12; d->rng ^= d->rng << 25; d->rng ^= d->rng >> 27;
    return d->rng * 2685821657736338717ULL;
}

static double gauss(sim_t *d)
{
    double u = ((rnd(d) >> 11) + 1.0) / 9007199254740993.0, v = (rnd(d) >> 11) / 9007199254740992.0;
    return sqrt(-2 * log(u)) * cos(2 * M_PI * v);
}

static void stop(sim_t *d)
{
    if (d->running) {
        d->running = 0;
        d->t_stop = now_ms();
    }
    d->open = 0;
}

static void plug(sim_t *d, int on)
{
    if (on == d->plugged)
        return;
    d->plugged = on;
    if (on) {
        memcpy(d->reg, d->flash, sizeof d->reg);
        d->t_power = now_ms();
    } else
        stop(d);
}

static void read_control(void)
{
    struct stat st;
    char line[256], key[64];
    double v;
    int k;
    if (!ctl_path[0] || stat(ctl_path, &st) != 0)
        return;
    if (st.st_mtim.tv_sec == ctl_mtime.tv_sec && st.st_mtim.tv_nsec == ctl_mtime.tv_nsec)
        return;
    ctl_mtime = st.st_mtim;
    FILE *f = fopen(ctl_path, "r");
    if (!f)
        return;
    while (fgets(line, sizeof line, f)) {
        if (sscanf(line, " %d.%63[a-z0-9] = %lf", &k, key, &v) == 3) {
            if (k < 0 || k >= MAX_DEV)
                continue;
        } else if (sscanf(line, " %63[a-z0-9] = %lf", key, &v) == 2) {
            k = -1;
        } else
            continue;
        for (int i = 0; i < MAX_DEV; i++) {
            if (k >= 0 && i != k)
                continue;
            if (!strcmp(key, "o2")) dev[i].o2 = v;
            else if (!strcmp(key, "temp")) dev[i].temp = v;
            else if (!strcmp(key, "plugged")) plug(&dev[i], v != 0);
            else if (!strcmp(key, "devices") && k < 0) plug(&dev[i], i < (int)v);
        }
    }
    fclose(f);
}

/* Taken on every entry, under the lock: first use sets up the devices, then the control file
   is looked at no more often than every 100 ms. */
static void enter(void)
{
    pthread_mutex_lock(&lock);
    if (!inited) {
        inited = 1;
        int n = (int)env_num("NEOFOX_SIM_DEVICES", 1);
        for (int i = 0; i < MAX_DEV; i++) {
            sim_t *d = &dev[i];
            d->o2 = env_num("NEOFOX_SIM_O2", 20.9);
            d->temp = env_num("NEOFOX_SIM_TEMP", 25.0);
            d->rng = 0x9E3779B97F4A7C15ULL * (i + 1);
            snprintf(d->fw, sizeof d->fw, "SIM 1.00");
            factory(d);
            memcpy(d->flash, d->reg, sizeof d->reg);
            plug(d, i < n);
        }
    }
    int64_t t = now_ms();
    if (t - ctl_checked >= 100) {
        const char *p = getenv("NEOFOX_SIM_CONTROL");   /* the process may name it later */
        snprintf(ctl_path, sizeof ctl_path, "%s", p ? p : "");
        ctl_checked = t;
        read_control();
    }
}

static int32_t leave(int32_t r)
{
    pthread_mutex_unlock(&lock);
    return r;
}

static sim_t *by_handle(int32_t h)
{
    for (int i = 0; i < MAX_DEV; i++)
        if (dev[i].open && dev[i].handle == h)
            return &dev[i];
    return NULL;
}

/* LED timing from the settings */
static double adc_hz(sim_t *d) { int div = (int)num(d, 123); return 12e6 / ((div < 0 ? 0 : div) / 2 + 1); }
static int cycle_clk(sim_t *d) { int c = (int)num(d, 125); return c < 2 ? 2 : c > 65536 ? 65536 : c; }
static double omega(sim_t *d) { return 2 * M_PI * adc_hz(d) / cycle_clk(d); }

static double frame_ms(sim_t *d)
{
    double ms = num(d, 128) * 1024 * (num(d, 149) != 0 ? 4 : 2) / adc_hz(d) * 1000;
    return ms < 20 ? 20 : ms > 10000 ? 10000 : ms;
}

/* Settings in percent: negative values are tenths of a percent, others DAC counts in lo..hi. */
static double pct(double v, double lo, double hi)
{
    double p = v < 0 ? -v / 10 : (hi != lo ? 100 * (v - lo) / (hi - lo) : 0);
    return p < 0 ? 0 : p > 100 ? 100 : p;
}

static double pga(sim_t *d, int id)
{
    static const double g[] = { 1, 2, 4, 8, 20, 40, 80, 160 };
    int i = (int)num(d, id);
    return g[i < 0 ? 0 : i > 7 ? 7 : i];
}

static double apd_pct(sim_t *d) { return pct(num(d, 141), num(d, 136), num(d, 135)); }

static double avg(const double *ring, int n, int count)
{
    double s = 0;
    if (count < 1) count = 1;
    if (count > RING) count = RING;
    if (count > n) count = n;
    for (int i = 0; i < count; i++)
        s += ring[(n - 1 - i) % RING];
    return count ? s / count : 0;
}

static double stddev(const double *ring, int n)
{
    int c = n < RING ? n : RING;
    double m = avg(ring, n, RING), s = 0;
    for (int i = 0; i < c; i++)
        s += (ring[i] - m) * (ring[i] - m);
    return c > 1 ? sqrt(s / (c - 1)) : 0;
}

static double blue_phase(sim_t *d) { return avg(d->ph_b, d->nph, (int)num(d, 129)) - num(d, 131) * 180 / M_PI; }
static double red_phase(sim_t *d) { return num(d, 139) != 0 ? 0 : avg(d->ph_r, d->nph, (int)num(d, 151)); }

/* The lifetime without oxygen, in us, at the sensor's temperature */
static double tau0(sim_t *d) { return 5.0 * (1 - 0.004 * (d->temp - 25)); }

/* A calibration constant at temperature t (K): ids id, id+1, id+2 hold t^2, t and 1 terms. */
static double poly(sim_t *d, int id, double t) { return (num(d, id) * t + num(d, id + 1)) * t + num(d, id + 2); }

/* Oxygen from the measured tau, by the calibration the host downloaded, else the factory one.
   Two-point and multi-point constants give O2 from tau0 / tau, as the host's regressions fit it. */
static double oxygen(sim_t *d, double tau)
{
    double o2, tk = d->temp + 273.15, x;
    if (tau <= 0)
        return 0;
    x = poly(d, 209, tk) / tau;
    if (num(d, 163) == 1 && num(d, 170) > 0 && num(d, 174) != 0)
        o2 = num(d, 174) * num(d, 170) / tau + num(d, 175);
    else if (num(d, 163) == 2 && x > 0)
        o2 = poly(d, 200, tk) * x * x + poly(d, 203, tk) * x + poly(d, 206, tk);
    else if (num(d, 163) == 3 && num(d, 186) > 0)
        o2 = (num(d, 186) * (1 + KSV * num(d, 187)) / tau - 1) / KSV;
    else
        o2 = (tau0(d) / tau - 1) / KSV;
    return o2 < 0 ? 0 : o2;
}

/* Oxygen in the units of setting 152: % of 1 atm, Torr, mg/L (ppm) or umol/L dissolved. */
static double converted(sim_t *d)
{
    double t = d->temp, pressure = 101.3;
    double sat = 14.652 - 0.41022 * t + 0.007991 * t * t - 0.000077774 * t * t * t;
    double ppm = sat * d->o2_meas / 20.95 * pressure / 101.325;
    switch ((int)num(d, 152)) {
    case 1: return d->o2_meas / 100 * pressure * 7.50062;
    case 2: return ppm;
    case 3: return ppm * 1000 / 31.998;
    default: return d->o2_meas;
    }
}

/* One frame: ns samples of each channel into buf (NULL only primes the measurement). The
   signal is simulated over whole LED cycles, so the phases come from an exact DFT bin. */
static void frame(sim_t *d, uint32_t *buf, int nw, int ns)
{
    double fs = adc_hz(d), dt = 1e6 / fs;      /* us per sample */
    int cyc = cycle_clk(d), on = (int)num(d, 124);
    if (on < 1) on = 1;
    if (on >= cyc) on = cyc - 1;
    double tau = tau0(d) / (1 + KSV * (d->o2 < 0 ? 0 : d->o2));
    double ap = 1 - exp(-dt / tau), ae = 1 - exp(-dt / TAU_E);
    double apd = pow(4.0, apd_pct(d) / 100), seq = num(d, 120) != 0;
    double ab = 40000 * pct(num(d, 143), 0, num(d, 137)) / 100 * pga(d, 102) / 8 * pga(d, 103) * apd;
    double ar = num(d, 139) != 0 ? 0 : 30000 * pct(num(d, 140), 0, num(d, 137)) / 100 * pga(d, 105) / 8 * pga(d, 111) * apd;
    int len = ns > 0 ? (ns + cyc - 1) / cyc * cyc : cyc;
    int warm = 1 + (int)(10 * tau / dt / cyc);
    double p = d->st_p, b = d->st_b, r = d->st_r;
    double xr = 0, xi = 0, br = 0, bi = 0, rr = 0, ri = 0;
    d->lo_b = d->lo_r = 65535; d->hi_b = d->hi_r = 0;
    /* Each step is exact for an input held over the step; the luminophore's output varies, so
       the second stage takes its mean over the step. */
    for (int w = 0; w < warm; w++)
        for (int j = 0; j < cyc; j++) {
            double x = seq && j < on, p0 = p;
            p += (x - p) * ap; b += ((p0 + p) / 2 - b) * ae; r += (x - r) * ae;
        }
    d->st_p = p; d->st_b = b; d->st_r = r;
    for (int j = 0; j < len; j++) {
        double x = seq && (j % cyc) < on, c = cos(2 * M_PI * j / cyc), s = sin(2 * M_PI * j / cyc), p0 = p;
        p += (x - p) * ap; b += ((p0 + p) / 2 - b) * ae; r += (x - r) * ae;
        double vb = BASELINE + ab * b + NOISE * gauss(d), vr = BASELINE + ar * r + NOISE * gauss(d);
        vb = vb < 0 ? 0 : vb > 65535 ? 65535 : rint(vb);
        vr = vr < 0 ? 0 : vr > 65535 ? 65535 : rint(vr);
        xr += x * c; xi -= x * s; br += vb * c; bi -= vb * s; rr += vr * c; ri -= vr * s;
        if (j < ns || ns <= 0) {
            if (vb < d->lo_b) d->lo_b = vb;
            if (vb > d->hi_b) d->hi_b = vb;
            if (vr < d->lo_r) d->lo_r = vr;
            if (vr > d->hi_r) d->hi_r = vr;
        }
        if (buf && j < ns) {
            buf[j] = (uint32_t)vb;
            if (nw > 1) buf[ns + j] = (uint32_t)vr;
            if (nw > 2) buf[2 * ns + j] = (uint32_t)x;
        }
    }
    if (buf)
        for (int k = 3; k < nw; k++)
            memset(buf + (size_t)k * ns, 0, sizeof *buf * ns);
    /* A drive sample stands for the step before it, half a sample ahead of its own time. */
    double ref = atan2(xi, xr) + M_PI / cyc;
    double lag_b = remainder(ref - atan2(bi, br), 2 * M_PI) * 180 / M_PI;
    double lag_r = remainder(ref - atan2(ri, rr), 2 * M_PI) * 180 / M_PI;
    d->ph_b[d->nph % RING] = lag_b;
    d->ph_r[d->nph % RING] = lag_r;
    d->nph++;
    d->amp_b = d->hi_b - d->lo_b;
    d->amp_r = d->hi_r - d->lo_r;
    double dphi = (blue_phase(d) - red_phase(d)) * M_PI / 180;
    d->tau = dphi > 0 && dphi < M_PI / 2 ? tan(dphi) / omega(d) * 1e6 : 0;
    d->o2_meas = oxygen(d, d->tau);
}

/* Seconds since open, and whether the duty cycle has the LEDs on now. */
static int leds_on(sim_t *d, int64_t t)
{
    int on = (int)num(d, 118), off = (int)num(d, 119);
    if (on <= 0 || off <= 0)
        return 1;
    return ((t - d->t_open) / 1000) % (on + off) < on;
}

/* The value of parameter id: returns the int view, sets the physical value and the text. */
static int32_t view(sim_t *d, int id, double *f, char *txt)
{
    int64_t t = now_ms();
    int fixed = 0;
    double v;
    txt[0] = 0;
    *f = 0;
    switch (id) {
    case 2: snprintf(txt, 32, "%s", d->fw); return 0;
    case 3: v = d - dev; break;
    case 4: v = d->flash_wr; break;
    case 5: snprintf(txt, 32, "01%012X00", 0x5A1000 + (int)(d - dev)); return 0;
    case 10: v = d->temp; fixed = 1; break;
    case 11: v = 2.5; fixed = 1; break;
    case 12: case 13: case 14:
        if (num(d, 148) == 0) return 0x3fffffff;
        v = d->temp + 7 + id - 12; fixed = 1; break;
    case 15: v = 101.3; fixed = 1; break;
    case 16: v = 5.5; fixed = 1; break;
    case 17: v = 120 + 25 * apd_pct(d) / 100; fixed = 1; break;
    case 18: case 70: case 75: case 83: case 241: v = 0; break;
    case 19: case 52: case 237: case 239: v = d->tau; break;
    case 20: v = d->o2_meas; break;
    case 22: v = 7.4; fixed = 1; break;
    case 23: v = converted(d); break;
    case 30: v = red_phase(d); fixed = 1; break;
    case 31: v = d->ph_r[(d->nph + RING - 1) % RING]; fixed = 1; break;
    case 32: v = tan(red_phase(d) * M_PI / 180) / omega(d) * 1e6; break;
    case 33: v = fmin(d->amp_r / NOISE, 32767); fixed = 1; break;
    case 34: v = d->amp_r; break;
    case 35: v = d->lo_r; break;
    case 36: v = d->hi_r; break;
    case 37: snprintf(txt, 32, "%.0f/%.0f", d->lo_r, d->hi_r); return (int32_t)d->hi_r;
    case 50: v = blue_phase(d); fixed = 1; break;
    case 51: v = d->ph_b[(d->nph + RING - 1) % RING]; fixed = 1; break;
    case 53: v = fmin(d->amp_b / NOISE, 32767); fixed = 1; break;
    case 54: v = d->amp_b; break;
    case 55: v = d->lo_b; break;
    case 56: v = d->hi_b; break;
    case 57: snprintf(txt, 32, "%.0f/%.0f", d->lo_b, d->hi_b); return (int32_t)d->hi_b;
    case 58: v = avg(d->ph_b, d->nph, (int)num(d, 129)) * M_PI / 180; break;   /* measured blue phase, rad: the baseline to subtract */
    case 65: v = (double)((t - d->t_open) / 1000); break;
    case 66: v = (t - d->t_open) % 1000 < frame_ms(d); break;
    case 67: v = leds_on(d, t); break;
    case 71: v = (double)(d->t_run - d->t_power); break;
    case 72: v = d->running ? 0 : (double)(d->t_stop - d->t_power); break;
    case 73: v = (double)((d->running ? t : d->t_stop) - d->t_run); break;
    case 74: v = (double)(t - d->t_power); break;
    case 76: v = 4096; break;
    case 224: v = d->fw_chk; break;
    case 225: v = d->fw_frames; break;
    case 226: v = d->fw_drop; break;
    case 227: v = d->fw_err; break;
    case 228: v = d->rx_bytes; break;
    case 229: v = d->tx_bytes; break;
    case 230: snprintf(txt, 32, "NeoFox"); return 0;
    case 231: v = d->dropouts; break;
    case 235: v = stddev(d->ph_b, d->nph) * 1000; break;
    case 236: v = stddev(d->ph_r, d->nph) * 1000; break;
    case 240: v = d->tau > 0 ? tan(stddev(d->ph_b, d->nph) * M_PI / 180) / omega(d) * 1e6 / d->tau : 0; break;
    default: {
        reg_t *r = &d->reg[id];
        if (r->type == STR) { snprintf(txt, 256, "%s", r->s); return 0; }
        if (r->type == NONE) return 0;
        v = r->type == INT ? r->i : r->f;
    }
    }
    *f = v;
    snprintf(txt, 32, v == rint(v) ? "%.0f" : "%.3f", v);
    return (int32_t)lrint(fixed ? v * 65536 : v);
}

/* A write from the host; the commands among the settings act at once. */
static void written(sim_t *d, int id)
{
    d->rx_bytes += 12;
    int v = (int)num(d, id);
    if (id == 93 && v) {                          /* flash write */
        d->flash_wr++;
        set_int(d, 93, 0);
        memcpy(d->flash, d->reg, sizeof d->reg);
    } else if (id == 92 && v) {                   /* flash reset */
        factory(d);
    } else if (id == 106 && v != d->running) {    /* acquisition restart: 1 start, 0 stop */
        d->running = v != 0;
        *(v ? &d->t_run : &d->t_stop) = now_ms();
    } else if (id == 220) {                       /* program the downloaded firmware */
        if (d->fw_total > 0 && d->fw_next == d->fw_total && !d->fw_drop && !d->fw_err && v == d->fw_chk) {
            d->flash_wr++;
            snprintf(d->fw, sizeof d->fw, "SIM %d/%02X", d->fw_size, d->fw_chk);
        } else
            d->fw_err++;
    }
}

int32_t ApplicationStartup(int32_t hInstance)
{
    (void)hInstance;
    enter();
    return leave(0);
}

int32_t ApplicationShutdown(void)
{
    enter();
    for (int i = 0; i < MAX_DEV; i++)
        if (dev[i].open)
            stop(&dev[i]);
    return leave(0);
}

/* Lists the plugged-in devices not yet open. ShowGUI 0 returns how many; otherwise the index
   to open (0), or -1 when there is none. */
int32_t DevicePerformDiscovery(int32_t vendorID, int32_t productID, int32_t ShowGUI)
{
    enter();
    nlist = 0;
    if (vendorID == 9303 && productID == 4126)
        for (int i = 0; i < MAX_DEV; i++)
            if (dev[i].plugged && !dev[i].open)
                list[nlist++] = i;
    return leave(ShowGUI ? (nlist ? 0 : -1) : nlist);
}

int32_t DeviceGetInfoSelect(int32_t Select, int32_t InfoType, char *szString)
{
    enter();
    if (Select < 0 || Select >= nlist) {
        if (szString) szString[0] = 0;
        return leave(-1);
    }
    if (szString) {
        if (InfoType == 0) strcpy(szString, "NeoFox");
        else if (InfoType == 2) sprintf(szString, "SIM%04d", list[Select] + 1);
        else szString[0] = 0;
    }
    return leave(0);
}

int32_t DeviceOpenChannel(int32_t Select, int32_t SubChannel, int32_t ShowGUI)
{
    (void)SubChannel; (void)ShowGUI;
    enter();
    if (Select < 0 || Select >= nlist || dev[list[Select]].open || !dev[list[Select]].plugged)
        return leave(-1);
    sim_t *d = &dev[list[Select]];
    d->open = 1;
    d->held = 0;
    d->handle = next_handle++;
    d->t_open = d->t_run = d->next_due = now_ms();
    d->running = 1;
    d->nph = 0;
    frame(d, NULL, 0, 0);
    return leave(d->handle);
}

int32_t DeviceClose(int32_t hDevice)
{
    enter();
    sim_t *d = by_handle(hDevice);
    if (!d)
        return leave(-1);
    stop(d);
    return leave(0);
}

int32_t DeviceReset(int32_t hDevice)
{
    enter();
    sim_t *d = by_handle(hDevice);
    if (!d)
        return leave(-1);
    d->held = 0;
    d->dropouts = 0;
    d->next_due = now_ms();
    return leave(0);
}

/* 0 while the handle is open and its device plugged in, -1 once it is gone. */
int32_t DeviceCheckHandle(int32_t hDevice)
{
    enter();
    return leave(by_handle(hDevice) ? 0 : -1);
}

int32_t DeviceGetParameter(int32_t hDevice, int32_t ParamType, char *szText)
{
    char txt[256] = "";
    double f;
    int32_t r = 0;
    enter();
    sim_t *d = by_handle(hDevice);
    if (d && ParamType >= 0 && ParamType < NPARAM)
        r = view(d, ParamType, &f, txt);
    if (szText) strcpy(szText, txt);
    return leave(r);
}

float DeviceGetParameterFloat(int32_t hDevice, int32_t ParamType, char *szText)
{
    char txt[256] = "";
    double f = 0;
    enter();
    sim_t *d = by_handle(hDevice);
    if (d && ParamType >= 0 && ParamType < NPARAM)
        view(d, ParamType, &f, txt);
    if (szText) strcpy(szText, txt);
    pthread_mutex_unlock(&lock);
    return (float)f;
}

int32_t DeviceSetParameter(int32_t hDevice, int32_t ParamType, int32_t dValue)
{
    enter();
    sim_t *d = by_handle(hDevice);
    if (!d || ParamType < 0 || ParamType >= NPARAM)
        return leave(-1);
    set_int(d, ParamType, dValue);
    written(d, ParamType);
    return leave(0);
}

int32_t DeviceSetParameterFloat(int32_t hDevice, int32_t ParamType, float dValue)
{
    enter();
    sim_t *d = by_handle(hDevice);
    if (!d || ParamType < 0 || ParamType >= NPARAM)
        return leave(-1);
    set_flt(d, ParamType, dValue);
    written(d, ParamType);
    return leave(0);
}

int32_t DeviceSetParameterString(int32_t hDevice, int32_t ParamType, char *szText)
{
    enter();
    sim_t *d = by_handle(hDevice);
    if (!d || ParamType < 0 || ParamType >= NPARAM || !szText)
        return leave(-1);
    d->reg[ParamType].type = STR;
    snprintf(d->reg[ParamType].s, sizeof d->reg[ParamType].s, "%s", szText);
    written(d, ParamType);
    return leave(0);
}

/* The number of frames ready (at least 1), or -1. Beyond 16 waiting, the oldest are lost. */
int32_t DeviceCheckForNewData(int32_t hDeviceHandle)
{
    enter();
    sim_t *d = by_handle(hDeviceHandle);
    int64_t t = now_ms();
    if (!d)
        return leave(-1);
    if (!leds_on(d, t)) {
        d->next_due = t;
        return leave(-1);
    }
    if (t < d->next_due)
        return leave(-1);
    double period = frame_ms(d);
    int64_t late = (int64_t)((t - d->next_due) / period);
    if (late >= RING) {
        d->dropouts += (int)(late - RING + 1);
        d->next_due += (int64_t)((late - RING + 1) * period);
        late = RING - 1;
    }
    return leave((int32_t)late + 1);
}

/* Fills arrayPtr[NumWaveforms][NumSamples] with the next frame, or again with the last one while
   the data is held; returns the number of values. */
int32_t DeviceGetSensorData(int32_t hDeviceHandle, uint32_t *arrayPtr, int32_t NumWaveforms, int32_t NumSamples)
{
    enter();
    sim_t *d = by_handle(hDeviceHandle);
    int64_t t = now_ms();
    size_t n = (size_t)NumWaveforms * NumSamples;
    if (!d || !arrayPtr || NumWaveforms < 1 || NumSamples < 1 || t < d->next_due || !leds_on(d, t))
        return leave(0);
    d->next_due += (int64_t)frame_ms(d);
    if (d->held && d->last_n == n)
        memcpy(arrayPtr, d->last, n * sizeof *arrayPtr);
    else {
        frame(d, arrayPtr, NumWaveforms, NumSamples);
        if (d->last_n != n) {
            free(d->last);
            d->last = malloc(n * sizeof *arrayPtr);
            d->last_n = d->last ? n : 0;
        }
        if (d->last)
            memcpy(d->last, arrayPtr, n * sizeof *arrayPtr);
    }
    d->tx_bytes += 4u * (uint32_t)n;
    return leave(NumWaveforms * NumSamples);
}

int32_t DeviceHoldCurrentData(int32_t hDeviceHandle, int32_t HoldEna)
{
    enter();
    sim_t *d = by_handle(hDeviceHandle);
    if (!d)
        return leave(-1);
    d->held = HoldEna != 0;
    return leave(0);
}

/* One 1024-byte frame of a firmware image. Frame 0 starts a download; the counters (224-227)
   hold the byte sum mod 256, the last frame index taken, frames out of order and bad frames. */
int32_t DeviceSendFirmwareData(int32_t hDeviceHandle, int32_t FirmwareSizeBytes, int32_t TotalFrames,
                               int32_t CurrentFrame, int32_t CurrentFrameSize, uint8_t *arrayPtr)
{
    enter();
    sim_t *d = by_handle(hDeviceHandle);
    if (!d)
        return leave(-1);
    if (CurrentFrame == 0) {
        d->fw_chk = d->fw_frames = d->fw_drop = d->fw_err = d->fw_next = 0;
        d->fw_total = TotalFrames;
        d->fw_size = FirmwareSizeBytes;
    }
    d->rx_bytes += CurrentFrameSize > 0 ? CurrentFrameSize : 0;
    if (!arrayPtr || CurrentFrameSize < 1 || CurrentFrameSize > 1024 || CurrentFrame >= d->fw_total
        || CurrentFrame * 1024 + CurrentFrameSize > d->fw_size) {
        d->fw_err++;
        return leave(-2);
    }
    if (CurrentFrame != d->fw_next) {
        d->fw_drop++;
        d->fw_next = CurrentFrame + 1;
        return leave(-3);
    }
    for (int i = 0; i < CurrentFrameSize; i++)
        d->fw_chk = (d->fw_chk + arrayPtr[i]) & 0xff;
    d->fw_frames = CurrentFrame;
    d->fw_next++;
    return leave(0);
}
