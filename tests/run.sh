#!/bin/bash
# The upload, conversion and size limit over HTTP, through the page as start.sh serves it.
cd "$(dirname "$0")/.." && rm -f src/UpLoadFiles/{note.aspx,report.docx,big.bin} src/GenerationFiles/report.html
./start.sh > /tmp/upload-server.log 2>&1 & server=$!
trap 'kill $server' EXIT
u=http://127.0.0.1:8080/Default.aspx t=$(mktemp -d) passed=0 failed=0
for i in {1..60}; do curl -sf $u > /dev/null && break; sleep 1; done
upload() {
    page=$(curl -s $u)
    field() { echo "$page" | sed -n "s/.*id=\"$1\" value=\"\([^\"]*\)\".*/\1/p"; }
    curl -s --form-string __VIEWSTATE=$(field __VIEWSTATE) --form-string __EVENTVALIDATION=$(field __EVENTVALIDATION) \
        -F FileUpload1=@$t/$1 -F btnSubmit=x $u
}
result() {
    if [ $? = 0 ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAILED: $1"; fi
}
: > $t/none && [[ $(upload 'none;filename=') == *__VIEWSTATE* ]]; result "no file"
echo '<%= 6*7 %>' > $t/note.aspx && r=$(upload note.aspx)
[[ $r == *上传附件成功* && $r != *HyperLink1* && $(curl -s ${u%/*}/UpLoadFiles/note.aspx) != 42 ]] && cmp $t/note.aspx src/UpLoadFiles/note.aspx; result upload
echo "Quarterly report" > $t/report.txt && soffice --headless --convert-to docx --outdir $t $t/report.txt &> /dev/null
r=$(upload report.docx)
[[ $r == *'href="GenerationFiles\report.html"'* ]] && grep -q "Quarterly report" src/GenerationFiles/report.html; result conversion
head -c 4194304 /dev/zero > $t/big.bin && r=$(upload big.bin)
[[ $r == *上传失败，文件不能大于4M！* && ! -e src/UpLoadFiles/big.bin ]]; result "size limit"
echo "$passed passed, $failed failed"
[ $failed = 0 ]
