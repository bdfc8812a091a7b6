#!/usr/bin/env python3
# Makes the AutoWL sample: autowl.xml (a document with one measured parallel whose spectrum is made
# from a known, synthetic line list and known wavelength polynomials, three crystals of 1024 diodes,
# crystals 0-1 in group 0, crystal 2 in group 1) and autowl.mnd (that line list: elements 26 and 29).
# The polynomials stored with the spectrum are the true ones shifted by SHIFTS pixels (per group), so
# a calibration has to find the shift. Run from this folder: python3 make_autowl.py
import math, random

N = 1024
# true polynomial of each crystal over its own pixel p: wl = b0 + b1*p + b2*p^2 (nm)
TRUE = [(250.0, 0.0060, 1.5e-8), (256.3, 0.0061, 1e-8), (300.0, 0.0058, 2e-8)]
GROUPS = [0, 0, 1]
SHIFTS = [7.3, -4.6]          # pixels, per group: stored(x) = true(x - shift)
rnd = random.Random(8)

def lines(count, lo, hi):
    return sorted((round(rnd.uniform(lo, hi), 4), round(10 ** rnd.uniform(1, 3))) for _ in range(count))

LIST = {26: lines(48, 249.5, 263.5) + lines(22, 299.5, 306.5), 29: lines(14, 249.5, 263.5) + lines(6, 299.5, 306.5)}

def wl(b, p):
    return b[0] + b[1] * p + b[2] * p * p

def pixel(b, lam):      # inverse of wl over 0..N-1 (Newton)
    p = (lam - b[0]) / b[1]
    for _ in range(20):
        p -= (wl(b, p) - lam) / (b[1] + 2 * b[2] * p)
    return p

def global_coeffs(b, start):   # the same polynomial over x = start + p
    return (b[0] - b[1] * start + b[2] * start * start, b[1] - 2 * b[2] * start, b[2])

values = []
for i, b in enumerate(TRUE):
    v = [0.05 + rnd.uniform(-0.05, 0.05) for _ in range(N)]
    for el in LIST.values():
        for lam, inten in el:
            c = pixel(b, lam)
            if -5 < c < N + 5:
                for p in range(max(0, int(c) - 6), min(N, int(c) + 7)):
                    v[p] += inten / 10 * math.exp(-0.5 * ((p - c) / 1.1) ** 2)
    values += v

with open("autowl.xml", "w") as f:
    f.write('<?xml version="1.0" encoding="utf-8"?>\n<!-- Made by make_autowl.py: the stored polynomials are off by %s pixels (group 0, group 1). -->\n' % SHIFTS)
    f.write('<document currentProbe="1">\n  <probe id="1" name="Calibration sample">\n    <parallel id="11" name="1" selected="true">\n')
    f.write('      <spectrum diodes="%d" pow="2" tworow="false" time="2026-12-01T10:00:00Z">\n' % N)
    for i, b in enumerate(TRUE):
        s = SHIFTS[GROUPS[i]]
        # stored(x) = true(x - s): the true polynomial over x = start + s + p
        f.write('        <line group="%d" coeffs="%s" />\n' % (GROUPS[i], " ".join(repr(c) for c in global_coeffs(b, i * N + s))))
    f.write('        <frame>\n')
    for k in range(0, len(values), 32):
        f.write(" ".join("%.1f" % x for x in values[k:k + 32]) + "\n")
    f.write('        </frame>\n      </spectrum>\n    </parallel>\n  </probe>\n</document>\n')

with open("autowl.mnd", "w") as f:
    f.write('<?xml version="1.0" encoding="utf-8"?>\n<!-- Made by make_autowl.py: a synthetic line list (not real element data). -->\n')
    f.write('<mnd intensity="I" element="26">\n  <property type="value" id="I" name="Intensity" />\n')
    for el, ls in LIST.items():
        f.write('  <element number="%d">\n' % el)
        for lam, inten in ls:
            f.write('    <line wl="%.4f" ion="1" values="I=%d" />\n' % (lam, inten))
        f.write('  </element>\n')
    f.write('</mnd>\n')

# autowl_isp.xml / autowl_isp.mnd: for the function device "AutoWL sample, function" (the
# instrument AutoWL's IspUtility is made for: five crystals of 2580 diodes, whose true polynomials
# over x = 2580*i + ISP_SHIFTS[i] + p are ISP; stored off by 6 pixels). The device's Function maps
# that x to the wavelength.
ISP_N = 2580
ISP_SHIFTS = [0.0, 61.35817790289042, 120.03709310232063, 174.31470882769662, 228.6044124378136]
ISP = [[214.66431016867205, 0.005692479956174712, 3.045785486726357E-07, 3.8592444188154704E-12, 3.097008338457828E-15, -4.311655177055009E-20],
       [215.55885837315168, 0.004619245473946247, 7.859036075550532E-07, -9.400728948766423E-11, 1.1916138268146261E-14, -3.480154333693487E-19],
       [195.19171285604872, 0.02151576904633488, -4.825136090583219E-06, 8.403976515555188E-10, -6.621567532756675E-14, 2.274341807877001E-18],
       [-382.93343735496165, 0.33341187699832975, -7.176058296705772E-05, 7.975437243602808E-09, -4.4323304370322523E-13, 1.0147829914716232E-17],
       [-2146.0068962488367, 1.1722290124959729, -0.00023007723883930676, 2.2797464529055764E-08, -1.1316565064742355E-12, 2.2836094627942677E-17]]

def poly(c, x):
    return sum(a * x ** k for k, a in enumerate(c))

def isp_x(i, p):
    return ISP_N * i + ISP_SHIFTS[i] + p

isp_lines = []
for i, c in enumerate(ISP):
    isp_lines += lines(45, poly(c, isp_x(i, 0)), poly(c, isp_x(i, ISP_N - 1)))
isp_lines.sort()
values = []
for i, c in enumerate(ISP):
    v = [0.0] * ISP_N
    for lam, inten in isp_lines:
        lo, hi = 0.0, ISP_N - 1.0
        if not poly(c, isp_x(i, lo)) <= lam <= poly(c, isp_x(i, hi)):
            continue
        for _ in range(60):
            mid = (lo + hi) / 2
            lo, hi = (mid, hi) if poly(c, isp_x(i, mid)) < lam else (lo, mid)
        for p in range(max(0, int(lo) - 6), min(ISP_N, int(lo) + 7)):
            v[p] += inten / 10 * math.exp(-0.5 * ((p - lo) / 1.1) ** 2)
    values += v

with open("autowl_isp.xml", "w") as f:
    f.write('<?xml version="1.0" encoding="utf-8"?>\n<!-- Made by make_autowl.py: five crystals for the function device; the stored polynomials are off by 6 pixels. -->\n')
    f.write('<document currentProbe="1">\n  <probe id="1" name="Function device sample">\n    <parallel id="11" name="1" selected="true">\n')
    f.write('      <spectrum diodes="%d" pow="5" tworow="false" time="2026-12-01T10:00:00Z">\n' % ISP_N)
    for i, c in enumerate(ISP):
        f.write('        <line group="0" shift="%r" coeffs="%s" />\n' % (ISP_SHIFTS[i] - 6, " ".join(repr(a) for a in c)))
    f.write('        <frame>\n')
    for k in range(0, len(values), 64):
        f.write(" ".join("%d" % round(x) for x in values[k:k + 64]) + "\n")
    f.write('        </frame>\n      </spectrum>\n    </parallel>\n  </probe>\n</document>\n')

with open("autowl_isp.mnd", "w") as f:
    f.write('<?xml version="1.0" encoding="utf-8"?>\n<!-- Made by make_autowl.py: a synthetic line list (not real element data). -->\n')
    f.write('<mnd intensity="I" element="26">\n  <property type="value" id="I" name="Intensity" />\n  <element number="26">\n')
    for lam, inten in isp_lines:
        f.write('    <line wl="%.4f" ion="1" values="I=%d" />\n' % (lam, inten))
    f.write('  </element>\n</mnd>\n')

# the device's Function: x -> wavelength every 258 diodes
print("function coords:", " ".join("%.1f" % isp_x(i, p) for i in range(5) for p in range(0, ISP_N, 258)))
print("function values:", " ".join("%.4f" % poly(ISP[i], isp_x(i, p)) for i in range(5) for p in range(0, ISP_N, 258)))
