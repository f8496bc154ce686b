#!/usr/bin/env python3
"""Builds the help file PosHelp.chm from Help.txt (run by POS.csproj after the build):
one page per "[topic]" section (first line its title), a contents file and a .hhp project,
compiled with chmcmd (Debian package fp-utils). Usage: mkchm.py Help.txt workdir out.chm"""
import html, os, subprocess, sys

src, work, chm = sys.argv[1:4]
os.makedirs(work, exist_ok=True)
topics = []  # [name, title, body lines]
for line in open(src, encoding='utf-8').read().splitlines():
    if line.startswith('[') and line.endswith(']'):
        topics.append([line[1:-1], None, []])
    elif topics and topics[-1][1] is None:
        topics[-1][1] = line
    elif topics:
        topics[-1][2].append(line)

def write(name, text):  # Chinese help (LCID 0x804) is read in its code page
    with open(os.path.join(work, name), 'w', encoding='gbk', newline='\r\n') as f:
        f.write(text)

head = '<html><head><meta http-equiv="Content-Type" content="text/html; charset=gb2312"><title>%s</title></head>\n'
for name, title, body in topics:
    t = html.escape(title)
    text = '<br>\n'.join(html.escape(l).replace('  ', '&nbsp; ') for l in '\n'.join(body).strip().split('\n'))
    write(name + '.html', head % t + '<body><h2>%s</h2>\n<p>%s</p></body></html>\n' % (t, text))
write('PosHelp.hhc', head % 'PosHelp' + '<body><ul>\n' + ''.join(
    '<li><object type="text/sitemap"><param name="Name" value="%s"><param name="Local" value="%s.html"></object>\n'
    % (html.escape(t), n) for n, t, b in topics) + '</ul></body></html>\n')
write('PosHelp.hhp', '[OPTIONS]\nCompiled file=%s\nContents file=PosHelp.hhc\nDefault topic=%s.html\nLanguage=0x804\nTitle=%s\n\n[FILES]\n%s\n'
      % (os.path.abspath(chm), topics[0][0], topics[0][1], '\n'.join(n + '.html' for n, t, b in topics)))
subprocess.run(['chmcmd', '--no-html-scan', 'PosHelp.hhp'], cwd=work, check=True)
