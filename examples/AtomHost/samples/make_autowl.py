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
